namespace LaunchMeNot.Core.Properties {
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal class Strings {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Strings() {
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LaunchMeNot.Core.Properties.Strings", typeof(Strings).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }
    
    internal static string Abort {
        get {
            return ResourceManager.GetString("Abort", resourceCulture);
        }
    }
    
    internal static string About {
        get {
            return ResourceManager.GetString("About", resourceCulture);
        }
    }
    
    internal static string Add {
        get {
            return ResourceManager.GetString("Add", resourceCulture);
        }
    }
    
    internal static string AddAnApplicationToStartup {
        get {
            return ResourceManager.GetString("AddAnApplicationToStartup", resourceCulture);
        }
    }
    
    internal static string AllFiles {
        get {
            return ResourceManager.GetString("AllFiles", resourceCulture);
        }
    }
    
    internal static string AllowAbortAutoLaunch {
        get {
            return ResourceManager.GetString("AllowAbortAutoLaunch", resourceCulture);
        }
    }
    
    internal static string AllUsers {
        get {
            return ResourceManager.GetString("AllUsers", resourceCulture);
        }
    }
    
    internal static string AllUsersStartupFolder {
        get {
            return ResourceManager.GetString("AllUsersStartupFolder", resourceCulture);
        }
    }
    
    internal static string AlwaysOnTop {
        get {
            return ResourceManager.GetString("AlwaysOnTop", resourceCulture);
        }
    }
    
    internal static string Arguments {
        get {
            return ResourceManager.GetString("Arguments", resourceCulture);
        }
    }
    
    internal static string AutoLaunch {
        get {
            return ResourceManager.GetString("AutoLaunch", resourceCulture);
        }
    }
    
    internal static string AutoLaunchDelay {
        get {
            return ResourceManager.GetString("AutoLaunchDelay", resourceCulture);
        }
    }
    
    internal static string AutoLaunchDelayDesc {
        get {
            return ResourceManager.GetString("AutoLaunchDelayDesc", resourceCulture);
        }
    }
    
    internal static string AutoLaunchLog {
        get {
            return ResourceManager.GetString("AutoLaunchLog", resourceCulture);
        }
    }
    
    internal static string Browse {
        get {
            return ResourceManager.GetString("Browse", resourceCulture);
        }
    }
    
    internal static string Cancel {
        get {
            return ResourceManager.GetString("Cancel", resourceCulture);
        }
    }
    
    internal static string CheckForNewVersion {
        get {
            return ResourceManager.GetString("CheckForNewVersion", resourceCulture);
        }
    }
    
    internal static string CheckForUpdate {
        get {
            return ResourceManager.GetString("CheckForUpdate", resourceCulture);
        }
    }
    
    internal static string Close {
        get {
            return ResourceManager.GetString("Close", resourceCulture);
        }
    }
    
    internal static string CloseInstallNewVersionFmt {
        get {
            return ResourceManager.GetString("CloseInstallNewVersionFmt", resourceCulture);
        }
    }
    
    internal static string CloseWindowAfterAutoLaunch {
        get {
            return ResourceManager.GetString("CloseWindowAfterAutoLaunch", resourceCulture);
        }
    }
    
    internal static string ConfigurationPath {
        get {
            return ResourceManager.GetString("ConfigurationPath", resourceCulture);
        }
    }
    
    internal static string ConvertTo {
        get {
            return ResourceManager.GetString("ConvertTo", resourceCulture);
        }
    }
    
    internal static string CopyOfFmt {
        get {
            return ResourceManager.GetString("CopyOfFmt", resourceCulture);
        }
    }
    
    internal static string CountdownFormat {
        get {
            return ResourceManager.GetString("CountdownFormat", resourceCulture);
        }
    }
    
    internal static string CountdownFormatDesc {
        get {
            return ResourceManager.GetString("CountdownFormatDesc", resourceCulture);
        }
    }
    
    internal static string CreateCopy {
        get {
            return ResourceManager.GetString("CreateCopy", resourceCulture);
        }
    }
    
    internal static string CurrentUser {
        get {
            return ResourceManager.GetString("CurrentUser", resourceCulture);
        }
    }
    
    internal static string CurrentUserStartupFolder {
        get {
            return ResourceManager.GetString("CurrentUserStartupFolder", resourceCulture);
        }
    }
    
    internal static string DefaultDelay {
        get {
            return ResourceManager.GetString("DefaultDelay", resourceCulture);
        }
    }
    
    internal static string DefaultDelayDesc {
        get {
            return ResourceManager.GetString("DefaultDelayDesc", resourceCulture);
        }
    }
    
    internal static string Delay {
        get {
            return ResourceManager.GetString("Delay", resourceCulture);
        }
    }
    
    internal static string Deleting {
        get {
            return ResourceManager.GetString("Deleting", resourceCulture);
        }
    }
    
    internal static string Description {
        get {
            return ResourceManager.GetString("Description", resourceCulture);
        }
    }
    
    internal static string Disable {
        get {
            return ResourceManager.GetString("Disable", resourceCulture);
        }
    }
    
    internal static string DisableInsteadRemovePrompt {
        get {
            return ResourceManager.GetString("DisableInsteadRemovePrompt", resourceCulture);
        }
    }
    
    internal static string DisableInsteadRemovePromptFmt {
        get {
            return ResourceManager.GetString("DisableInsteadRemovePromptFmt", resourceCulture);
        }
    }
    
    internal static string Done {
        get {
            return ResourceManager.GetString("Done", resourceCulture);
        }
    }
    
    internal static string Downloaded {
        get {
            return ResourceManager.GetString("Downloaded", resourceCulture);
        }
    }
    
    internal static string Downloading {
        get {
            return ResourceManager.GetString("Downloading", resourceCulture);
        }
    }
    
    internal static string Edit {
        get {
            return ResourceManager.GetString("Edit", resourceCulture);
        }
    }
    
    internal static string EditEntry {
        get {
            return ResourceManager.GetString("EditEntry", resourceCulture);
        }
    }
    
    internal static string EditItem {
        get {
            return ResourceManager.GetString("EditItem", resourceCulture);
        }
    }
    
    internal static string EnableAutoLaunch {
        get {
            return ResourceManager.GetString("EnableAutoLaunch", resourceCulture);
        }
    }
    
    internal static string EntryTypeFmt {
        get {
            return ResourceManager.GetString("EntryTypeFmt", resourceCulture);
        }
    }
    
    internal static string ErrorInstalling {
        get {
            return ResourceManager.GetString("ErrorInstalling", resourceCulture);
        }
    }
    
    internal static string Exit {
        get {
            return ResourceManager.GetString("Exit", resourceCulture);
        }
    }
    
    internal static string ExplorerProperties {
        get {
            return ResourceManager.GetString("ExplorerProperties", resourceCulture);
        }
    }
    
    internal static string Help {
        get {
            return ResourceManager.GetString("Help", resourceCulture);
        }
    }
    
    internal static string HelpContents {
        get {
            return ResourceManager.GetString("HelpContents", resourceCulture);
        }
    }
    
    internal static string HowShouldEntryBeLaunched {
        get {
            return ResourceManager.GetString("HowShouldEntryBeLaunched", resourceCulture);
        }
    }
    
    internal static string HowShouldTheseEntriesBeManaged {
        get {
            return ResourceManager.GetString("HowShouldTheseEntriesBeManaged", resourceCulture);
        }
    }
    
    internal static string Information {
        get {
            return ResourceManager.GetString("Information", resourceCulture);
        }
    }
    
    internal static string Install {
        get {
            return ResourceManager.GetString("Install", resourceCulture);
        }
    }
    
    internal static string ItemCountFmt {
        get {
            return ResourceManager.GetString("ItemCountFmt", resourceCulture);
        }
    }
    
    internal static string ItemsCountFmt {
        get {
            return ResourceManager.GetString("ItemsCountFmt", resourceCulture);
        }
    }
    
    internal static string KeepLaunchWindowOnTop {
        get {
            return ResourceManager.GetString("KeepLaunchWindowOnTop", resourceCulture);
        }
    }
    
    internal static string LaunchOrder {
        get {
            return ResourceManager.GetString("LaunchOrder", resourceCulture);
        }
    }
    
    internal static string Loading {
        get {
            return ResourceManager.GetString("Loading", resourceCulture);
        }
    }
    
    internal static string Location {
        get {
            return ResourceManager.GetString("Location", resourceCulture);
        }
    }
    
    internal static string LogPath {
        get {
            return ResourceManager.GetString("LogPath", resourceCulture);
        }
    }
    
    internal static string MoveDown {
        get {
            return ResourceManager.GetString("MoveDown", resourceCulture);
        }
    }
    
    internal static string MoveUp {
        get {
            return ResourceManager.GetString("MoveUp", resourceCulture);
        }
    }
    
    internal static string Name {
        get {
            return ResourceManager.GetString("Name", resourceCulture);
        }
    }
    
    internal static string NewEntry {
        get {
            return ResourceManager.GetString("NewEntry", resourceCulture);
        }
    }
    
    internal static string NewVersionAvailable {
        get {
            return ResourceManager.GetString("NewVersionAvailable", resourceCulture);
        }
    }
    
    internal static string NoItems {
        get {
            return ResourceManager.GetString("NoItems", resourceCulture);
        }
    }
    
    internal static string OpenFileLocation {
        get {
            return ResourceManager.GetString("OpenFileLocation", resourceCulture);
        }
    }
    
    internal static string Options {
        get {
            return ResourceManager.GetString("Options", resourceCulture);
        }
    }
    
    internal static string Path {
        get {
            return ResourceManager.GetString("Path", resourceCulture);
        }
    }
    
    internal static string PathInvalidContinuePrompt {
        get {
            return ResourceManager.GetString("PathInvalidContinuePrompt", resourceCulture);
        }
    }
    
    internal static string PathToDefaultAutoLaunchConfig {
        get {
            return ResourceManager.GetString("PathToDefaultAutoLaunchConfig", resourceCulture);
        }
    }
    
    internal static string Programs {
        get {
            return ResourceManager.GetString("Programs", resourceCulture);
        }
    }
    
    internal static string ReadTheReleaseNotes {
        get {
            return ResourceManager.GetString("ReadTheReleaseNotes", resourceCulture);
        }
    }
    
    internal static string RefreshStartupEntries {
        get {
            return ResourceManager.GetString("RefreshStartupEntries", resourceCulture);
        }
    }
    
    internal static string RegistryCurrentUserRun {
        get {
            return ResourceManager.GetString("RegistryCurrentUserRun", resourceCulture);
        }
    }
    
    internal static string RegistryLocalMachineRun {
        get {
            return ResourceManager.GetString("RegistryLocalMachineRun", resourceCulture);
        }
    }
    
    internal static string Remaining {
        get {
            return ResourceManager.GetString("Remaining", resourceCulture);
        }
    }
    
    internal static string Remove {
        get {
            return ResourceManager.GetString("Remove", resourceCulture);
        }
    }
    
    internal static string RemoveApplicationFromStartup {
        get {
            return ResourceManager.GetString("RemoveApplicationFromStartup", resourceCulture);
        }
    }
    
    internal static string RemoveEntries {
        get {
            return ResourceManager.GetString("RemoveEntries", resourceCulture);
        }
    }
    
    internal static string RemoveEntriesPrompt {
        get {
            return ResourceManager.GetString("RemoveEntriesPrompt", resourceCulture);
        }
    }
    
    internal static string RemoveEntry {
        get {
            return ResourceManager.GetString("RemoveEntry", resourceCulture);
        }
    }
    
    internal static string RemoveEntryPromptFmt {
        get {
            return ResourceManager.GetString("RemoveEntryPromptFmt", resourceCulture);
        }
    }
    
    internal static string RestartNeeded {
        get {
            return ResourceManager.GetString("RestartNeeded", resourceCulture);
        }
    }
    
    internal static string Save {
        get {
            return ResourceManager.GetString("Save", resourceCulture);
        }
    }
    
    internal static string Saving {
        get {
            return ResourceManager.GetString("Saving", resourceCulture);
        }
    }
    
    internal static string SearchOnline {
        get {
            return ResourceManager.GetString("SearchOnline", resourceCulture);
        }
    }
    
    internal static string SelectStartupType {
        get {
            return ResourceManager.GetString("SelectStartupType", resourceCulture);
        }
    }
    
    internal static string TextFiles {
        get {
            return ResourceManager.GetString("TextFiles", resourceCulture);
        }
    }
    
    internal static string TimeToWait {
        get {
            return ResourceManager.GetString("TimeToWait", resourceCulture);
        }
    }
    
    internal static string TimeToWaitDesc {
        get {
            return ResourceManager.GetString("TimeToWaitDesc", resourceCulture);
        }
    }
    
    internal static string Unknown {
        get {
            return ResourceManager.GetString("Unknown", resourceCulture);
        }
    }
    
    internal static string VersionAvailableDownloadPromptFmt {
        get {
            return ResourceManager.GetString("VersionAvailableDownloadPromptFmt", resourceCulture);
        }
    }
    
    internal static string WindowsStartup {
        get {
            return ResourceManager.GetString("WindowsStartup", resourceCulture);
        }
    }
    
    internal static string WriteAutoLaunchLog {
        get {
            return ResourceManager.GetString("WriteAutoLaunchLog", resourceCulture);
        }
    }
    
    internal static string XmlFiles {
        get {
            return ResourceManager.GetString("XmlFiles", resourceCulture);
        }
    }
    
    internal static string YouHaveTheLatestVersion {
        get {
            return ResourceManager.GetString("YouHaveTheLatestVersion", resourceCulture);
        }
    }
}
}
