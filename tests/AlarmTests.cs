using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HandNotes.Core;
using OpenNETCF.WindowsCE.Notification;
using Xunit;

namespace HandNotes.Tests
{
    public class AlarmTests : Fixture
    {
        static void Pick(object panel, bool enabled, DateTime time)
        {
            ((CheckBox)Get(panel, "CHB_alarmenabled")).Checked = enabled;
            ((DateTimePicker)Get(panel, "DTP_date")).Value = time;
            ((DateTimePicker)Get(panel, "DTP_time")).Value = time;
        }

        [Fact]
        public void AlarmPanelSetsAndRemovesTheAlarmAndItsNotification()
        {
            PadDisplay display = Display(true);
            display.ToggleAlarm();
            object panel = Get(display, "alarmAppointment1");
            DateTime time = DateTime.Now.AddHours(2);
            Pick(panel, true, time);
            Click(panel, "BTN_send_Click");

            Sheet sheet = display.VisibleSheet;
            DateTime expected = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 1);
            Assert.Equal(expected, sheet.AlarmDateTime);
            UserNotificationTrigger trigger = Notify.GetUserNotification(DataManager.Alarm_Handle(sheet.ID)).UserNotificationTrigger;
            Assert.Equal(expected.AddSeconds(-10), trigger.StartTime);
            Assert.Equal(expected.AddSeconds(59), trigger.EndTime);
            Assert.Contains("pad=\"Default\" ID=\"" + sheet.ID + "\"", trigger.Arguments);
            DataManager.CurrentPad.Add(new Sheet { ID = sheet.ID / 10 });
            DataManager.Alarm_Remove(1);
            Assert.True(DataManager.Alarm_Exists(sheet.ID));

            display.ToggleAlarm();
            Assert.True(((CheckBox)Get(panel, "CHB_alarmenabled")).Checked);
            Pick(panel, false, time);
            Click(panel, "BTN_send_Click");
            Assert.False(sheet.AlarmEnabled);
            Assert.False(DataManager.Alarm_Exists(sheet.ID));
        }

        [Fact]
        public void APastAlarmTimeIsRefused()
        {
            PadDisplay display = Display(true);
            display.ToggleAlarm();
            object panel = Get(display, "alarmAppointment1");
            Pick(panel, true, DateTime.Now.AddMinutes(-2));

            List<string> shown = Modal(() => Click(panel, "BTN_send_Click"), DialogResult.OK);
            Assert.StartsWith("Error!: The alarm timepoint is not in the future!", Assert.Single(shown));
            Assert.False(display.VisibleSheet.AlarmEnabled);
            Assert.True(display.AlarmEnterVisible);
        }

        [Fact]
        public void AlarmIsEnabledUntilItsMinuteHasPassed()
        {
            Sheet sheet = new Sheet();
            DateTime now = DateTime.Now;
            DateTime minute = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            Assert.False(sheet.AlarmEnabled);
            Assert.True(sheet.AlarmSet(minute));
            Assert.False(sheet.AlarmSet(minute.AddSeconds(-1)));
            Assert.True(sheet.AlarmSet(minute.AddDays(1)));
            sheet.AlarmHandled = true;
            Assert.False(sheet.AlarmEnabled);
        }

        [Fact]
        public void AlarmThreadRaisesTheAlarmInItsMinute()
        {
            while (DateTime.Now.Second > 54) Thread.Sleep(500);
            Sheet sheet = new Sheet();
            sheet.AlarmSet(DateTime.Now);
            DataManager.CurrentPad.Add(sheet);
            Sheet raised = null;
            DataManager.AlarmOccurred += s => raised = s;

            DataManager.StartAlarmThread();
            for (int i = 0; i < 40 && raised == null; i++) Thread.Sleep(100);
            DataManager.StopAlarmThread();

            Assert.Same(sheet, raised);
            Assert.True(sheet.AlarmHandled);
        }

        [Fact]
        public void SwitchToShowsTheAlarmSheetFromAnotherPad()
        {
            Sheet alarm = new Sheet();
            alarm.Add(new LineSet(new System.Drawing.Point(1, 1)) { new System.Drawing.Point(9, 9) });
            using (Stream s = File.Create(Dir + "Other.pad"))
                Pad.SheetsToStream(new List<Sheet> { new Sheet(), alarm }, s);
            Main main = Started();
            Sheet loaded = new Pad(Dir + "Other.pad")[1];

            List<string> shown = Modal(() => Call(main, "DataManager_AlarmOccurred", loaded), dialog => Click(dialog, "MI_action1_Click"));
            Assert.StartsWith("HandNotes", Assert.Single(shown));
            Assert.Equal("Other", DataManager.CurrentPadName);
            Assert.Equal(1, ((PadDisplay)Get(main, "SDC")).VisibleSheetID);
        }
    }
}
