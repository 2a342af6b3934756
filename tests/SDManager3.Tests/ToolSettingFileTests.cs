/*
 * Works on the real settings file beside the test binary. The first test saves changed values and
 * reloads them. The second test hides the file. Each test puts the file back in its finally block
 * so the other test and later runs see it unchanged.
 */
using System;
using System.IO;
using SDManager3.Common;
using SDManager3.Common.Settings;
using Xunit;

namespace SDManager3.Tests
{
    /// <summary>
    /// The tool settings file as the start (App.OnStartup) loads it and the window's closing saves it.
    /// </summary>
    public class ToolSettingFileTests
    {
        private static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, CToolSettingFile.CstrFileName);

        [Fact]
        public void SavedSettingsLoadAgainUnchanged()
        {
            // The shipped text is kept so that the finally block can write it back after SaveFile
            // has overwritten it.
            string shipped = File.ReadAllText(FilePath);
            try
            {
                CToolSettingFile saved = new CToolSettingFile();
                // Loading first fills every other setting from the file, so the save changes only
                // language and port.
                Assert.Equal(EErrorCode.NORMAL, saved.LoadData());
                saved.SetLangType(ELangType.DE);
                saved.SetCOMPort("COM7");
                Assert.Equal(EErrorCode.NORMAL, saved.SaveFile());

                CToolSettingFile loaded = new CToolSettingFile();
                Assert.Equal(EErrorCode.NORMAL, loaded.LoadData());
                Assert.Equal(ELangType.DE, loaded.GetLangType());
                Assert.Equal("COM7", loaded.GetCOMPort());
                Assert.Equal(saved.GetResTimeout(), loaded.GetResTimeout());
                // The URL is built under the base directory as
                // Troubleshooting/<language>/<code>_<number>.html, so DE, A1 and 02 give
                // Troubleshooting/DE/A1_02.html.
                Assert.Equal(Path.Combine(AppContext.BaseDirectory, "Troubleshooting/DE/A1_02.html"), loaded.GetTroubleshootingUrl(ELangType.DE, "A1", "02"));
            }
            finally
            {
                File.WriteAllText(FilePath, shipped);
            }
        }

        [Fact]
        public void MissingFileGivesReadErrorAndNoLanguage()
        {
            File.Move(FilePath, FilePath + ".away");
            try
            {
                CToolSettingFile setting = new CToolSettingFile();
                // With the file moved away, LoadData fails with INI_READ_ERROR and the language
                // stays NONE.
                Assert.Equal(EErrorCode.INI_READ_ERROR, setting.LoadData());
                Assert.Equal(ELangType.NONE, setting.GetLangType());
            }
            finally
            {
                File.Move(FilePath + ".away", FilePath);
            }
        }
    }
}
