/*
 * Plays the program's sounds: two WAV files embedded as manifest resources, plus the system beep.
 */
using System.Reflection;
using InTheHand.Media;
using MASPware;

namespace HandNotes
{
    internal class SoundManager
    {
        /// <summary>
        /// Plays whatever the value of ConfigManager.soundsenabled, unlike Startup.
        /// </summary>
        public static void Alarm()
        {
            Sound s = new Sound(Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._sounds.alarm.wav"));
            s.Play();
        }


        public static void Startup()
        {
            // The startup sound plays only when sounds are enabled.
            if ( ConfigManager.soundsenabled )
            {
                Sound s = new Sound(Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._sounds.startup.wav"));
                s.Play();
            }
        }

        public static void ErrorBeep()
        {
            // Uses the system beep, not an embedded file.
            SystemSounds.Beep.Play();
        }
    }
}
