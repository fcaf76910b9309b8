namespace GoHMI
{
    /// <summary>
    /// Settings shared across the application. The static fields can be changed at run time.
    /// </summary>
    public class Constants
    {
        public static Types.LogLevel MyLogLevel = Types.LogLevel.Message;
        public static double Epsilon = 1.0e-10;
        /// <summary>
        /// This must stay Epsilon squared, because NormalizeVector compares squared lengths against
        /// it.
        /// </summary>
        public static double EpsilonSquared = 1.0e-20;

        public const string JobFileExtension = "job";
        public const string ExcludedJobFile = "_live.job";
        public const string LiveJobFile = "_live.job";

        public static string UnnamedJobName = "";

        /// <summary>
        /// The step size for list growth, and also the largest NewCount the capacity helpers
        /// accept.
        /// </summary>
        public static int Max_List_Capacity_Increase = 100000;      // Arrays / List capacity increase when capacity is reached

        public static int Min_MaxValueCount = 100000;               // The Minimum of highest count of data that can be stored in memory
        public static int Max_MaxValueCount = 200000000;            // The Maximum of highest count of data that can be stored in memory

    }
}
