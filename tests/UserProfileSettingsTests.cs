/*
 * Each test gets a new temporary root, and the constructor points XDG_CONFIG_HOME at it before any
 * profile call runs. Dispose then restores the old value and deletes the root. The tests go
 * through Create, which either reads the saved file or builds the defaults and writes them. Save
 * writes the current state back. Load is called directly on whatever file appears under the root.
 */
using System;
using System.IO;
using System.Linq;
using SmartAudio.Zalrilia.Client.UserProfile;
using Xunit;

// The tests share the driver stand-in's static values and the process's XDG_CONFIG_HOME.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The user profiles are loaded at start, or made from defaults, and saved to UserProfile.xml.
/// Each test gets its own temporary application data folder: on Linux the runtime reads it from
/// XDG_CONFIG_HOME on each call.
/// </summary>
public class UserProfileSettingsTests : IDisposable
{
    private const string ConfigHomeVariable = "XDG_CONFIG_HOME";

    /// <summary>
    /// This is captured before the constructor overrides the variable. If it was unset, it is null,
    /// and setting null in Dispose removes the variable again.
    /// </summary>
    private readonly string _oldConfigHome = Environment.GetEnvironmentVariable(ConfigHomeVariable);

    /// <summary>
    /// CreateTempSubdirectory makes a new, uniquely named folder with this prefix, so tests never
    /// see each other's files.
    /// </summary>
    private readonly string _root = Directory.CreateTempSubdirectory("zalrilia").FullName;

    public UserProfileSettingsTests()
    {
        Environment.SetEnvironmentVariable(ConfigHomeVariable, _root);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(ConfigHomeVariable, _oldConfigHome);
        // The delete is recursive, so the saved profile and any folders created above it go too.
        Directory.Delete(_root, true);
    }

    private string SavedFile
    {
        // The search covers all subfolders, because the file may be written anywhere under the
        // root. Single throws on zero or several matches, so every use also checks that exactly
        // one file was saved.
        get { return Directory.GetFiles(_root, "*UserProfile.xml", SearchOption.AllDirectories).Single(); }
    }

    [Fact]
    public void Create_WithoutFile_MakesTheFiveDefaultsInOrderAndSavesThem()
    {
        UserProfileSettings settings = UserProfileSettings.Create();

        Assert.Equal(new[] { "Talk", "Game", "Movie", "Music", "Manual" }, settings.ProfileSettings.Select(p => p.Desc));
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, settings.ProfileSettings.Select(p => p.Index));
        Assert.Equal(0, settings.CurrentProfileIndex);
        // A non-null result shows that the defaults Create wrote form a readable file.
        Assert.NotNull(UserProfileSettings.Load(SavedFile));
    }

    [Fact]
    public void ChangedAndAddedProfiles_SurviveSaveAndCreate()
    {
        UserProfileSettings settings = UserProfileSettings.Create();
        ProfileSetting manual = settings.ProfileSettings[4];
        manual.MagicVoiceSettingDesc.MicEchoValue = 7;
        manual.VirtualSettingDesc.SpeakerInformation.SpeakerLFangle = 300;
        // Index 5 continues the defaults' 0 to 4.
        settings.ProfileSettings.Add(new ProfileSetting { Index = 5, Desc = "Custom1", EQSettingDesc = ProfileSetting.CreateEQSettingDesc(true, -1, "Mine") });
        settings.CurrentProfileIndex = 5;
        settings.Save();

        // This second Create finds the saved file and loads it instead of building the defaults.
        UserProfileSettings loaded = UserProfileSettings.Create();

        Assert.Equal(5, loaded.CurrentProfileIndex);
        Assert.Equal(7, loaded.ProfileSettings[4].MagicVoiceSettingDesc.MicEchoValue);
        Assert.Equal(300, loaded.ProfileSettings[4].VirtualSettingDesc.SpeakerInformation.SpeakerLFangle);
        Assert.Equal("Custom1", loaded.ProfileSettings[5].Desc);
        Assert.Equal("Mine", loaded.ProfileSettings[5].EQSettingDesc.EQCustomProfile);
    }

    [Fact]
    public void FileOfAnotherVersionOrUnreadable_FallsBackToDefaults()
    {
        UserProfileSettings settings = UserProfileSettings.Create();
        settings.ProfileSettings[0].Desc = "Changed";
        // 1.0 differs from the version Create writes, so the next Create rejects the file and
        // "Talk" comes back.
        settings.FileVersion = 1.0;
        settings.Save();
        Assert.Equal("Talk", UserProfileSettings.Create().ProfileSettings[0].Desc);

        // The XML is cut off mid-element. Load gives null instead of throwing. Create then
        // rebuilds the five defaults and saves them, which is why the last Load succeeds.
        File.WriteAllText(SavedFile, "<UserProfileSettings><Profile");
        Assert.Null(UserProfileSettings.Load(SavedFile));
        Assert.Equal(5, UserProfileSettings.Create().ProfileSettings.Count);
        Assert.NotNull(UserProfileSettings.Load(SavedFile));
    }
}
