namespace NorreTro.Interface
{
    /// <summary>
    /// Writes debug output to a file the caller names in full.
    /// </summary>
    public interface IDebugLogging
    {
        /// <summary>Write an array of debug messages to the log file.</summary>
        void DebugLogFile(string labelMessage,
                          string[] argName, double[] argValue, string fullOutFileName);

        void DebugLogFile(string message, string fullOutFileName);
    }
}
