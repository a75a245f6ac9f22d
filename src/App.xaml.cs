/*
 * Logs application startup and shutdown through log4net, and installs three global exception
 * handlers so that failures on the UI dispatcher, in unobserved tasks and on other AppDomain
 * threads end up as log entries. Task and AppDomain failures go through HandleException, which
 * records only the message. Dispatcher failures are formatted in place with the source and
 * messages, plus the inner exception's stack trace when there is an inner exception.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Reflection;
using log4net;

namespace selvovel
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 程序启动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // Registered before base.OnStartup so that exceptions thrown by Startup event handlers
            // already reach the logging handlers.
            RegisterEvents();
            base.OnStartup(e);
            Log.Info("程序启动");
        }
        /// <summary>
        /// 监视程序，异常处理，并日志记录
        /// </summary>
        private void RegisterEvents()
        {
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }
        /// <summary>
        /// 其他线程未处理的异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            try
            {
                Exception ex = e.Exception;
                if (ex != null)
                {
                    HandleException(ex);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                // This sits in finally so the exception is marked observed even when logging
                // throws, which stops it from being escalated as unobserved.
                e.SetObserved();
            }
        }
        /// <summary>
        /// 当前线程未处理的异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject may be an object that is not an Exception; such values are
                // skipped and nothing is logged.
                Exception exception = e.ExceptionObject as Exception;
                if (exception != null)
                {
                    HandleException(exception);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
            }
        }
        //处理异常
        private static void HandleException(Exception ex)
        {
            Log.Info("出错了，请与开发人员联系：" +ex.Message);
        }
        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                // Set first so the dispatcher treats the exception as handled and the application
                // keeps running, even if building the log text below throws.
                e.Handled = true;
                if (e.Exception.InnerException == null)
                {
                    Log.Info("（1）发生了一个错误！请联系开发人员！" + Environment.NewLine + "（2）错误源：" + e.Exception.Source + Environment.NewLine + "（3）详细信息：" + e.Exception.Message + Environment.NewLine);
                }
                else
                {
                    // With an inner exception, the source, detail message and stack trace come
                    // from the inner exception, while the outer message is kept as the error
                    // message.
                    Log.Info("（1）发生了一个错误！请联系开发人员！" + Environment.NewLine + "（2）错误源：" + e.Exception.InnerException.Source + Environment.NewLine + "（3）错误信息：" + e.Exception.Message + Environment.NewLine + "（4）详细信息：" + e.Exception.InnerException.Message + Environment.NewLine + "（5）报错区域：" + e.Exception.InnerException.StackTrace);
                }
            }
            catch (Exception)
            {
                Log.Info("程序发生致命错误，将终止，请联系运营商！");
            }
            finally
            {
            }
        }
        /// <summary>
        /// 程序退出
        /// </summary>
        /// <param name="e"></param>
        protected override void OnExit(ExitEventArgs e)
        {
            Log.Info("程序关闭");
            base.OnExit(e);
        }
    }
}
