/*
 * Checks that the save and load helpers in Functions write and read numbers, dates, flags and text
 * in one fixed form whatever the thread's culture is. It runs them under German culture and puts
 * the caller's culture back afterwards.
 */
using System;
using System.Globalization;
using System.Threading;
using HandNotes.Core;
using Xunit;

namespace HandNotes.Tests
{
    public class FunctionsTests
    {
        [Fact]
        public void StoredFormatsDoNotFollowACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 1.5 as "1,5", so any helper that followed the current culture would
            // fail the asserts below.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("1.5", Functions.PrepareForSave(1.5));
                Assert.Equal(1.5, Functions.PrepareDoubleFromLoad("1.5"));
                Assert.Equal(1.5, Functions.parseDoubleValue("1.5"));
                Assert.Throws<FormatException>(() => Functions.PrepareDoubleFromLoad("x"));
                Assert.Equal("20300102030405", Functions.PrepareForSave(new DateTime(2030, 1, 2, 3, 4, 5)));
                Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5), Functions.PrepareDateTimeFromLoad("20300102030405"));
                // A date string too short to parse is expected to give the current time instead of
                // throwing; the one-minute window absorbs the run time.
                Assert.True((Functions.PrepareDateTimeFromLoad("2030") - DateTime.Now).Duration() < TimeSpan.FromMinutes(1));
                Assert.Equal("1", Functions.PrepareForSave(true));
                Assert.True(Functions.PrepareBoolFromLoad(" 1 "));
                // Only "1" counts as true once the spaces are trimmed; the word "true" reads as
                // false.
                Assert.False(Functions.PrepareBoolFromLoad("true"));
                Assert.Equal("a;b'c\r\n", Functions.PrepareStringFromLoad(Functions.PrepareForSave("a;b'c\r\n")));
            }
            finally
            {
                // Restored in finally so that a failed assert does not leave the comma culture on
                // this thread for the tests that follow.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
