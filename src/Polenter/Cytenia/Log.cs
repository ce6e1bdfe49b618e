/*
 * Wraps a TraceSource with write methods for info, verbose, warning and error events, and keeps
 * one shared default instance that is created lazily. The first read of Default creates it under
 * the name "Log", unless InitializeDefault was called first with another name. After that, calls
 * to InitializeDefault do nothing. WriteCallingMethod puts the caller's method name before the
 * text, and checks the switch first so the stack walk is skipped when that level is off.
 */
using System;
using System.Diagnostics;

namespace Polenter.Cytenia
{
    public class Log
    {
        /// <summary>
        /// Guards creation of the default instance so that concurrent first calls build only one.
        /// </summary>
        private static readonly object Locker = new object();

        private static Log _default;

        private readonly TraceSource _traceSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="Log"/> class.
        /// </summary>
        public Log(TraceSource traceSource)
        {
            _traceSource = traceSource;
            // Every new log records its own creation at information level, with the source name
            // and local time.
            WriteInfo(string.Format("Log \"{0}\" initialized on {1}", _traceSource.Name, DateTime.Now));
        }

        public static Log Default
        {
            get
            {
                // This cheap check runs outside the lock, and InitializeDefault repeats it inside
                // the lock before creating the instance.
                if (_default == null)
                {
                    InitializeDefault("Log");
                }
                return _default;
            }
        }

        public static void InitializeDefault(string logName)
        {
            lock (Locker)
            {
                if (_default == null)
                {
                    _default = new Log(new TraceSource(logName));
                }
            }
        }

        public void WriteInfo(string text)
        {
            _traceSource.TraceInformation(text);
        }

        public void WriteVerbose(string text)
        {
            _traceSource.TraceData(TraceEventType.Verbose, 0, text);
        }

        public void WriteWarning(string text)
        {
            _traceSource.TraceData(TraceEventType.Warning, 0, text);
        }

        public void WriteError(Exception error)
        {
            _traceSource.TraceData(TraceEventType.Error, 0, error);
        }

        public void WriteCallingMethod(string text, TraceEventType eventType)
        {
            if (_traceSource.Switch.ShouldTrace(eventType) == false)
            {
                return;
            }
            // Skipping one frame leaves out this method, so frame 0 is its caller.
            StackTrace stackTrace = new StackTrace(1);

            StackFrame frame = stackTrace.GetFrame(0);
            System.Reflection.MethodBase method = frame.GetMethod();
            string typeName = method.DeclaringType.Name;

            string logText;

            // When the caller's type name equals the source name, the type is left out, giving
            // "Save() [done]" instead of "Storage.Save() [done]".
            if (typeName.Equals(_traceSource.Name))
            {
                logText = string.Format("{0}() [{1}]",
                                        method.Name,
                                        text);
            }
            else
            {
                logText = string.Format("{0}.{1}() [{2}]",
                                        typeName, method.Name,
                                        text);
            }
            _traceSource.TraceData(eventType, 0, logText);
        }

        public TraceSource TraceSource
        {
            get { return _traceSource; }
        }

        public bool ShouldWrite(TraceEventType eventType)
        {
            return _traceSource.Switch.ShouldTrace(eventType);
        }
    }
}
