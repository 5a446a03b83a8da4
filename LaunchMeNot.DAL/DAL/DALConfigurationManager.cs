/*
 * Holds one shared XMLStore that Configure builds from the configuration's file path. FilePath
 * reads that store's path and returns an empty string until a store is set.
 */
namespace LaunchMeNot.DAL
{
	/// <summary>
	/// Manages DAL configuration.
	/// </summary>
    public static class DALConfigurationManager
    {
        internal static string FilePath
        {
            get
            {
                if (LaunchMeNotStore != null)
                    return LaunchMeNotStore.FilePath;

                return string.Empty;
            }
        }

        public static XMLStore LaunchMeNotStore { get; set; }

        public static void Configure(IDALConfiguration config)
        {
            DALConfigurationManager.LaunchMeNotStore = new XMLStore(config.FilePath);
        }
    }
}
