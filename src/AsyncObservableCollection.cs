/*
 * An observable collection that raises its change notifications on the synchronization context
 * that was current when it was built. Bound views therefore get events on that thread even when
 * items change on other threads. Each override compares the caller's current context with the
 * captured one and either raises the event directly or sends it through the captured context.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

namespace selvovel
{
    public class AsyncObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// This is captured by the field initializer, so the collection must be constructed on the
        /// thread whose context should receive the events.
        /// </summary>
        private SynchronizationContext _synchronizationContext = SynchronizationContext.Current;
        public AsyncObservableCollection()
        {
        }
        public AsyncObservableCollection(IEnumerable<T> list)
            : base(list)
        {
        }
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (SynchronizationContext.Current == _synchronizationContext)
            {
                RaiseCollectionChanged(e);
            }
            else
            {
                // Send is synchronous, so the changing thread waits until the handlers have run.
                _synchronizationContext.Send(RaiseCollectionChanged, e);
            }
        }
        private void RaiseCollectionChanged(object param)
        {
            base.OnCollectionChanged((NotifyCollectionChangedEventArgs)param);
        }
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (SynchronizationContext.Current == _synchronizationContext)
            {
                RaisePropertyChanged(e);
            }
            else
            {
                _synchronizationContext.Send(RaisePropertyChanged, e);
            }
        }
        private void RaisePropertyChanged(object param)
        {
            base.OnPropertyChanged((PropertyChangedEventArgs)param);
        }

    } // class AsyncObservableCollection
}
