/*
 * Speaks a one- to three-digit number string aloud by playing a chain of MP3 clips from the sound
 * folder under Form1.dir through the Windows MCI command interface. numberPlayer picks a handler
 * by string length. The handlers set the shared static playFile, play any leading clips
 * themselves, and leave the final clip in playFile for numberPlayer to play. All playback goes
 * through one MCI alias, and play blocks until its clip ends, so clips sound strictly in call
 * order. Because play_item, playFile and item1 to item3 are static, the class can only speak one
 * number at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

namespace LanriLor
{
    public class number_reader
    {
        /// <summary>
        /// Digit slots for three-digit input: item_3 puts the hundreds digit in item1 and the tens
        /// and units digits in item2 and item3, which item_33 then reads.
        /// </summary>
        public static string item1 = "";
        public static string item2 = "";
        public static string item3 = "";

        public static string statusMode;
        //เมธอดสั่งให้เล่น MP3
        [DllImport("winmm.dll", EntryPoint = "mciSendString", CharSet = CharSet.Auto)]
        private static extern int mciSendString(string command,
                                                StringBuilder buffer,
                                                int bufferSize,
                                                IntPtr hwndCallback);

        /// <summary>
        /// The digit string currently being turned into a clip path. item_2 and item_33 overwrite
        /// it partway through a number, so after a call it no longer holds the caller's input.
        /// </summary>
        public static string play_item = "";
        /// <summary>
        /// The clip the next play() opens. It keeps this default until a handler sets a digit clip,
        /// and it keeps its last value whenever a handler finds no match.
        /// </summary>
        public static string playFile = Form1.dir + "\\sound\\zzz1.mp3";
        /// <summary>
        /// One MCI alias is shared by every open, play, stop and close, and stop_play releases it
        /// for the next open.
        /// </summary>
        public static string aliasName = "MediaFile";
        public static string cmd = "";

        /// <summary>
        /// Dispatches by length: 1 goes to item_1, 2 to item_2 and 3 to item_3. It then plays
        /// whatever playFile holds and closes it. Any other length, including empty, skips the
        /// handlers and replays the current playFile. A null argument throws on .Length.
        /// </summary>
        public static void numberPlayer(string playsoundfile)
        {
            if (playsoundfile.Length == 1)
            {
                play_item = playsoundfile;
                item_1();

            }
            if (playsoundfile.Length == 2)
            {
                play_item = playsoundfile;
                item_2();

            }
            if (playsoundfile.Length == 3)
            {
                play_item = playsoundfile;
                item_3();
            }
            // Plays the clip a handler left in playFile, such as 7.mp3 for "7" or 15.mp3 for "15".
            play();
            stop_play();
        }

        /// <summary>
        /// Opens playFile under aliasName as an mpegvideo device and plays it with wait, so the
        /// call returns only after the clip ends. mciSendString returns 0 on success, so a failed
        /// open, such as for a missing file, skips playback silently. After a successful open the
        /// device stays open until stop_play.
        /// </summary>
        public static void play()
        {
            // open settings
            cmd = "open \"" + playFile + "\" type mpegvideo alias " +
                                aliasName;
            // open MP3 file
            if (0 != mciSendString(cmd, null, 0, IntPtr.Zero))
                return;

            // play MP3 file
            cmd = "play " + aliasName + " wait ";
            mciSendString(cmd, null, 0, IntPtr.Zero);

        }
        /// <summary>
        /// Stops and closes the alias so the next play() can open a new file under the same name.
        /// The return codes are not checked, so calling this when nothing is open has no visible
        /// effect.
        /// </summary>
        public static void stop_play()
        {

            cmd = "stop " + aliasName;
            mciSendString(cmd, null, 0, IntPtr.Zero);
            cmd = "close " + aliasName;
            mciSendString(cmd, null, 0, IntPtr.Zero);
        }

        /// <summary>
        /// Maps each digit to its clip path without playing it; with several characters the last
        /// nonzero digit wins. "0" matches no branch, so playFile keeps its earlier value. Example:
        /// "7" sets sound\7.mp3.
        /// </summary>
        public static void item_1()
        {
            for (int i = 0; i < play_item.Length; i++)
            {
                string data = play_item.Substring(i, 1);
                if (data == "1") playFile = Form1.dir + "\\sound\\" + data + ".mp3";
                if (data == "2") playFile = Form1.dir + "\\sound\\" + data + ".mp3";
                if (data == "3") playFile = Form1.dir + "\\sound\\" + data + ".mp3";
                if (data == "4") playFile = Form1.dir + "\\sound\\" + data + ".mp3";
                if (data == "5") playFile = Form1.dir + "\\sound\\" + data + ".mp3";
                if (data == "6") playFile = Form1.dir + "\\sound\\" + data + ".mp3";
                if (data == "7") playFile = Form1.dir + "\\sound\\" + data + ".mp3";
                if (data == "8") playFile = Form1.dir + "\\sound\\" + data + ".mp3";
                if (data == "9") playFile = Form1.dir + "\\sound\\" + data + ".mp3";
              
            }
        }

        /// <summary>
        /// Handles two-digit strings. Exact tens from 10 to 90 and the values 11 to 19 only set
        /// playFile for the caller. Values 21 to 99 with a nonzero units digit play the units clip,
        /// then wa.mp3, then the tens clip, so "25" plays 5.mp3, wa.mp3, 20.mp3. A leading zero, as
        /// in "05", matches nothing and leaves playFile unchanged.
        /// </summary>
        public static void item_2()
        {
            // int.Parse throws FormatException for non-digit text. This local int hides the static
            // item2 string inside this method.
            int item2 = int.Parse(play_item);

            if (play_item == "10") playFile = Form1.dir + "\\sound\\10.mp3";
            if (play_item == "20") playFile = Form1.dir + "\\sound\\20.mp3";
            if (play_item == "30") playFile = Form1.dir + "\\sound\\30.mp3";
            if (play_item == "40") playFile = Form1.dir + "\\sound\\40.mp3";
            if (play_item == "50") playFile = Form1.dir + "\\sound\\50.mp3";
            if (play_item == "60") playFile = Form1.dir + "\\sound\\60.mp3";
            if (play_item == "70") playFile = Form1.dir + "\\sound\\70.mp3";
            if (play_item == "80") playFile = Form1.dir + "\\sound\\80.mp3";
            if (play_item == "90") playFile = Form1.dir + "\\sound\\90.mp3";

            if (play_item == "11") playFile = Form1.dir + "\\sound\\11.mp3";
            if (play_item == "12") playFile = Form1.dir + "\\sound\\12.mp3";
            if (play_item == "13") playFile = Form1.dir + "\\sound\\13.mp3";
            if (play_item == "14") playFile = Form1.dir + "\\sound\\14.mp3";
            if (play_item == "15") playFile = Form1.dir + "\\sound\\15.mp3";
            if (play_item == "16") playFile = Form1.dir + "\\sound\\16.mp3";
            if (play_item == "17") playFile = Form1.dir + "\\sound\\17.mp3";
            if (play_item == "18") playFile = Form1.dir + "\\sound\\18.mp3";
            if (play_item == "19") playFile = Form1.dir + "\\sound\\19.mp3";
            

            if (item2 >= 21 && item2 <= 29)
            {
                // On the first pass play_item becomes the one-character units digit, so the loop
                // condition then fails and the body runs exactly once. The same holds for each
                // decade block below.
                for (int i = 1; i < play_item.Length; i++)
                {
                    play_item = play_item.Substring(i, 1);
                    item_1();
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\wa.mp3";
                    play();
                    stop_play();
                    if ((item2 >= 21)) playFile = Form1.dir + "\\sound\\20.mp3";
                    // The tens clip is played but not closed here; the alias stays open until a
                    // later stop_play.
                    play();
                }
            }
            if (item2 >= 31 && item2 <= 39)
            {
                for (int i = 1; i < play_item.Length; i++)
                {
                    play_item = play_item.Substring(i, 1);
                    item_1();
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\wa.mp3";
                    play();
                    stop_play();
                    if ((item2 >= 21)) playFile = Form1.dir + "\\sound\\30.mp3";
                    play();
                }
            }
            if (item2 >= 41 && item2 <= 49)
            {
                for (int i = 1; i < play_item.Length; i++)
                {
                    play_item = play_item.Substring(i, 1);
                    item_1();
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\wa.mp3";
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\40.mp3";
                    play();
                }
            }
            if (item2 >= 51 && item2 <= 59)
            {
                for (int i = 1; i < play_item.Length; i++)
                {
                    play_item = play_item.Substring(i, 1);
                    item_1();
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\wa.mp3";
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\50.mp3";
                    play();
                }
            }
            if (item2 >= 61 && item2 <= 69)
            {
                for (int i = 1; i < play_item.Length; i++)
                {
                    play_item = play_item.Substring(i, 1);
                    item_1();
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\wa.mp3";
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\60.mp3";
                    play();
                }
            }
            if (item2 >= 71 && item2 <= 79)
            {
                for (int i = 1; i < play_item.Length; i++)
                {
                    play_item = play_item.Substring(i, 1);
                    item_1();
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\wa.mp3";
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\70.mp3";
                    play();
                }
            }
            if (item2 >= 81 && item2 <= 89)
            {
                for (int i = 1; i < play_item.Length; i++)
                {
                    play_item = play_item.Substring(i, 1);
                    item_1();
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\wa.mp3";
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\80.mp3";
                    play();
                }
            }
            if (item2 >= 91 && item2 <= 99)
            {
                for (int i = 1; i < play_item.Length; i++)
                {
                    play_item = play_item.Substring(i, 1);
                    item_1();
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\wa.mp3";
                    play();
                    stop_play();
                    playFile = Form1.dir + "\\sound\\90.mp3";
                    play();
                }
            }

        }
        /// <summary>
        /// Handles three-digit strings. An exact hundred only sets its clip for the caller.
        /// Otherwise it plays the hundreds clip, then wa.mp3, then passes the last two digits to
        /// item_33. Example: "345" plays 300.mp3 and wa.mp3, then "45" through item_2 plays 5.mp3,
        /// wa.mp3, 40.mp3.
        /// </summary>
        public static void item_3()
        {
           
            // Parsing up front makes non-digit input throw before any clip plays.
            int number = int.Parse(play_item);

            if (play_item == "100") playFile = Form1.dir + "\\sound\\100.mp3";
            else if (play_item == "200") playFile = Form1.dir + "\\sound\\200.mp3";
            else if (play_item == "300") playFile = Form1.dir + "\\sound\\300.mp3";
            else if (play_item == "400") playFile = Form1.dir + "\\sound\\400.mp3";
            else if (play_item == "500") playFile = Form1.dir + "\\sound\\500.mp3";
            else if (play_item == "600") playFile = Form1.dir + "\\sound\\600.mp3";
            else if (play_item == "700") playFile = Form1.dir + "\\sound\\700.mp3";
            else if (play_item == "800") playFile = Form1.dir + "\\sound\\800.mp3";
            else if (play_item == "900") playFile = Form1.dir + "\\sound\\900.mp3";
            else
                item1=play_item.Substring(0,1);
            // Round hundreds stop here with their clip left for numberPlayer. "000" also ends
            // here, with item1 set to "0" and playFile unchanged.
            if (number % 100 == 0) return;

            // The static fields carry the tens and units digits on to item_33.
            item2 = play_item.Substring(1, 1);
            item3 = play_item.Substring(2, 1);

            // A leading "0", as in "050", matches no branch, so no hundreds clip plays and speech
            // starts at wa.mp3.
            if (item1 == "1") { playFile = Form1.dir + "\\sound\\100.mp3"; play(); stop_play(); }
            if (item1 == "2") { playFile = Form1.dir + "\\sound\\200.mp3"; play(); stop_play(); }
            if (item1 == "3") { playFile = Form1.dir + "\\sound\\300.mp3"; play(); stop_play(); }
            if (item1 == "4") { playFile = Form1.dir + "\\sound\\400.mp3"; play(); stop_play(); }
            if (item1 == "5") { playFile = Form1.dir + "\\sound\\500.mp3"; play(); stop_play(); }
            if (item1 == "6") { playFile = Form1.dir + "\\sound\\600.mp3"; play(); stop_play(); }
            if (item1 == "7") { playFile = Form1.dir + "\\sound\\700.mp3"; play(); stop_play(); }
            if (item1 == "8") { playFile = Form1.dir + "\\sound\\800.mp3"; play(); stop_play(); }
            if (item1 == "9") { playFile = Form1.dir + "\\sound\\900.mp3"; play(); stop_play(); }
            // wa.mp3 sounds between the hundreds and the remainder for every three-digit input
            // that is not a round hundred.
            playFile = Form1.dir + "\\sound\\wa.mp3"; play(); stop_play();
            item_33();

        }

        

        /// <summary>
        /// Speaks the last two digits. A zero tens digit goes to item_1 with the units digit alone,
        /// so "305" ends on 5.mp3. Otherwise both digits go to item_2, so "315" leaves 15.mp3 for
        /// numberPlayer, and "347" plays 7.mp3, wa.mp3, 40.mp3 inside item_2.
        /// </summary>
        public static void item_33()
        {
            if (item2 == "0")
            {
                play_item = item3;
                item_1();
            }
            else
            {
                play_item = item2 + item3;
                item_2();

            }
            
        }
    }
}
