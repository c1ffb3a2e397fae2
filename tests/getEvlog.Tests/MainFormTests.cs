/*
 * Loads the main window over a hand-built local log and checks two days' rows and the month totals
 * against worked figures.
 */
using System;
using Xunit;

namespace getEvlog.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void LoadShowsEachDayWithRoundingBreaksAndTheDayBoundary()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            Harness.Settings(breaks: "12:00-13:00", interval: 15, border: 5);
            Harness.Log("localhost", month, (d[0], "08:47:12"), (d[0], "12:10:00"), (d[0], "18:31:40"),
                (d[1], "09:00:00"), (d[1] + 1, "02:10:00"));

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                try
                {
                    // 8:47:12 is expected at 9:00 and 18:31:40 at 18:30 under 15-minute rounding,
                    // and 9:30 less the one-hour break is 8:30, half an hour over eight.
                    Assert.Equal(new[] { "9:00", "18:30", "8:30", "0:30" }, Harness.Row(form, d[0]));
                    // With border 5, the next day's 2:10 ends this day, 17:00 less the break is
                    // 16:00, and the totals add to 24:30 and 8:30.
                    Assert.Equal(new[] { "9:00", "2:00", "16:00", "8:00" }, Harness.Row(form, d[1]));
                    Assert.Equal("24:30", Harness.Text(form, "toolStripStatusLabelJitudo"));
                    Assert.Equal("8:30", Harness.Text(form, "toolStripStatusLabelZangyo"));
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }
    }
}
