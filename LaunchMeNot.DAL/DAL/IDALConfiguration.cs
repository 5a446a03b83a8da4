/*
 * Supplies the file path that DALConfigurationManager.Configure passes to a new XMLStore.
 */
namespace LaunchMeNot.DAL
{
    public interface IDALConfiguration
    {
        string FilePath { get; set; }
    }
}
