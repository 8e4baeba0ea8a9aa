/*
 * Tests of MainWindowGeneralData's own state. One test sets StatusCaption, reads it back, then
 * polls with StandInServerFixture.WaitFor until the caption empties, and times how long that took.
 * The other sets the exit and enter toggles in turn and checks which event type AttendanceType
 * reports.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using HRProxyClient;
using Xunit;

namespace AttendanceManagement.Tests
{
    public class MainWindowGeneralDataTests
    {
        [Fact]
        public async Task StatusCaptionClearsItselfAfterItsCountdown()
        {
            var data = new MainWindowGeneralData();
            var watch = Stopwatch.StartNew();

            data.StatusCaption = "山田さんの入室を記録しました";
            Assert.Equal("山田さんの入室を記録しました", data.StatusCaption);

            // WaitFor polls every 100 ms for up to 15 seconds and returns quietly on timeout, so
            // the assert below is what catches a caption that never clears.
            await StandInServerFixture.WaitFor(() => data.StatusCaption == string.Empty, 15);
            Assert.Equal(string.Empty, data.StatusCaption);
            // A caption cleared at once would still pass the empty check, so this floor of 4.5
            // seconds shows the countdown actually ran.
            Assert.True(watch.Elapsed.TotalSeconds >= 4.5, "cleared after " + watch.Elapsed);
        }

        [Fact]
        public void AttendanceTypeFollowsTheTogglesEnterFirst()
        {
            var data = new MainWindowGeneralData();
            Assert.Equal(UserAttendanceEventTypeEnum.DEFAULT, data.AttendanceType);

            data.ExitButtonIsChecked = true;
            Assert.Equal(UserAttendanceEventTypeEnum.EXIT, data.AttendanceType);

            // Exit is not unchecked first, and ENTER is expected either way.
            data.EnterButtonIsChecked = true;
            Assert.Equal(UserAttendanceEventTypeEnum.ENTER, data.AttendanceType);
        }
    }
}
