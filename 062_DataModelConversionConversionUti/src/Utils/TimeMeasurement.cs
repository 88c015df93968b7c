/*
 * Measures lap times on two stopwatches and appends each lap as a text line to one of two logs.
 * The stopwatches exist only after CreateAndStartStopWatch(true); before that, or after a call
 * with false, logging adds nothing and both logs stay empty.
 */
using System.Diagnostics;

namespace DataModelConversion.ConversionUtils.Utils
{
    public class TimeMeasurement
    {
        public string TimeLogAll { get; private set; } = string.Empty;
        public string TimeLogModelConversion { get; private set; } = string.Empty;

        private Stopwatch _stopwatchAll;
        private Stopwatch _stopwatchModelConversion;
        /// <summary>
        /// Calling it again with true creates fresh stopwatches, so timing restarts from zero while
        /// the existing log text is kept.
        /// </summary>
        public void CreateAndStartStopWatch(bool showTimes)
        {
            if (showTimes)
            {
                _stopwatchAll = new Stopwatch();
                _stopwatchAll.Start();
                _stopwatchModelConversion = new Stopwatch();
                _stopwatchModelConversion.Start();
            }
        }

        public void LogTimeAll(string messageAddition)
        {
            TimeLogAll += LogTime(_stopwatchAll, messageAddition);
        }

        public void LogTimeModelConversion(string messageAddition)
        {
            TimeLogModelConversion += LogTime(_stopwatchModelConversion, messageAddition);
        }

        /// <summary>
        /// Stops the watch, records the milliseconds since its last start or restart, then restarts
        /// it, so each entry is the time since the previous entry on that watch, e.g. "Load: 120 ms
        /// !" followed by a newline.
        /// </summary>
        private string LogTime(Stopwatch watches, string messageAddition)
        {
            if (watches == null)
            {
                return string.Empty;
            }

            watches.Stop();
            string finalTime = $"{messageAddition}: {watches.ElapsedMilliseconds} ms !{System.Environment.NewLine}";
            watches.Restart();
            return finalTime;

        }
    }
}
