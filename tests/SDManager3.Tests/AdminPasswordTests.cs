using System;
using SDManager3.Common.Settings;
using Xunit;

namespace SDManager3.Tests
{
    /// <summary>
    /// The administrator password: changed (CPasswordChangeViewModel.ChangePassword) and cleared,
    /// first with a wrong one (CPasswordClearViewModel).
    /// </summary>
    public sealed class AdminPasswordTests : IDisposable
    {
        private readonly DeviceLine line = new DeviceLine();

        public AdminPasswordTests() => line.ConnectPair();

        public void Dispose() => line.Dispose();

        [Fact]
        public void ChangedPasswordIsEnabledAndOnlyItClearsIt()
        {
            // The change first logs in with the old password (SetSensorMode(SETTING_ADMIN), which needs the main view model): the stand-in is put there.
            line.Device.Mode = "22";

            Assert.Equal(EErrorCode.NORMAL, line.Ifu.SetAdminPass("Ab12"));
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.EnabledAdminPass());
            Assert.Equal(("Ab12__", true), (line.Device.AdminPassword, line.Device.AdminPasswordEnabled));

            Assert.Equal(EErrorCode.IFU_RES_CD_OPE_ERR, line.Ifu.ClearAdminPass("Ab13"));
            Assert.True(line.Device.AdminPasswordEnabled);
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.ClearAdminPass("Ab12"));
            Assert.False(line.Device.AdminPasswordEnabled);
        }
    }
}
