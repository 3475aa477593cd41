namespace AlsaVo
{
    /// <summary>
    /// The display's trace: each line goes to the log at debug level.
    /// </summary>
    public class NOETrace
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(NOETrace));

        public void add_trace(string line)
        {
            log.Debug(line);
        }
    }
}
