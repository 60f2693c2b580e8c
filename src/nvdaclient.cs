/*
 * Wraps a screen-reader controller client library through P/Invoke, giving static methods to test
 * whether the reader runs, speak or spell text, show braille messages, cancel speech and read or
 * set pitch, rate and sleep mode. Each native function is declared twice with the same entry
 * point, once in the 32-bit DLL and once in the 64-bit DLL. Every public method first calls
 * Is64bit to choose the declaration that matches the process's pointer size. Most native calls
 * return 0 on success, and the wrappers turn that into a bool.
 */
using System;
using System.Runtime.InteropServices;


    class nvdaclient
    {
        /// <summary>
        /// The paired declarations bind one entry point in two DLLs. A DllImport library loads only
        /// when one of its functions is first called, so the DLL of the other bitness is never
        /// loaded.
        /// </summary>
        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_testIfRunning")]
        private static extern uint nvdaController32_testIfRunning();

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_testIfRunning")]
        private static extern uint nvdaController64_testIfRunning();

        /// <summary>
        /// CharSet.Unicode passes the managed string as UTF-16 to the text-taking entry points.
        /// </summary>
        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_speakText", CharSet = CharSet.Unicode)]
        private static extern uint nvdaController32_speakText(String text);

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_speakText", CharSet = CharSet.Unicode)]
        private static extern uint nvdaController64_speakText(String text);

        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_cancelSpeech")]
        private static extern uint nvdaController32_cancelSpeech();

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_cancelSpeech")]
        private static extern uint nvdaController64_cancelSpeech();

        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_brailleMessage", CharSet = CharSet.Unicode)]
        private static extern uint nvdaController32_brailleMessage(string text);

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_brailleMessage", CharSet = CharSet.Unicode)]
        private static extern uint nvdaController64_brailleMessage(string text);

        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_speakSpelling", CharSet = CharSet.Unicode)]
        private static extern uint nvdaController32_speakSpelling(string text);

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_speakSpelling", CharSet = CharSet.Unicode)]
        private static extern uint nvdaController64_speakSpelling(string text);

        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_isSpeaking")]
        private static extern uint nvdaController32_isSpeaking();

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_isSpeaking")]
        private static extern uint nvdaController64_isSpeaking();

        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_getPitch")]
        private static extern uint nvdaController32_getPitch();

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_getPitch")]
        private static extern uint nvdaController64_getPitch();

        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_setPitch")]
        private static extern uint nvdaController32_setPitch(int pitch);

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_setPitch")]
        private static extern uint nvdaController64_setPitch(int pitch);

        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_getRate")]
        private static extern uint nvdaController32_getRate();

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_getRate")]
        private static extern uint nvdaController64_getRate();

        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_setRate")]
        private static extern uint nvdaController32_setRate(int rate);

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_setRate")]
        private static extern uint nvdaController64_setRate(int rate);

        [DllImport("nvdaControllerClient32.dll", EntryPoint = "nvdaController_setAppSleepMode")]
        private static extern uint nvdaController32_setAppSleepMode(int mode);

        [DllImport("nvdaControllerClient64.dll", EntryPoint = "nvdaController_setAppSleepMode")]
        private static extern uint nvdaController64_setAppSleepMode(int mode);

        /// <summary>
        /// Decides bitness from IntPtr.Size: 8 bytes means a 64-bit process and 4 a 32-bit one, and
        /// any other size throws. Every wrapper calls it before each native call.
        /// </summary>
        public static bool Is64bit()
        {
            if (IntPtr.Size == 8)
            {
                return true;
            }
            else
            if (IntPtr.Size == 4)
            {
                return false;
            }
            else
                throw new Exception("unsupported system");
        }

        /// <summary>
        /// True when the native test returns 0. receive.Open checks this before speaking and plays
        /// sounds or digits instead when it is false.
        /// </summary>
        public static bool IsRunning()
        {
            if (Is64bit())
            {
                return nvdaController64_testIfRunning() == 0;
            }

            return nvdaController32_testIfRunning() == 0;
        }

        /// <summary>
        /// Returns true only on a 0 result; any nonzero code becomes false and the code itself is
        /// discarded.
        /// </summary>
        public static bool SpeakText(String text)
        {
            if (Is64bit())
            {
                return nvdaController64_speakText(text) == 0;
            }

            return nvdaController32_speakText(text) == 0;
        }

        public static bool CancelSpeech()
        {
            if (Is64bit())
            {
                return nvdaController64_cancelSpeech() == 0;
            }

            return nvdaController32_cancelSpeech() == 0;
        }

        public static bool BrailleMessage(string text)
        {
            if (Is64bit())
            {
                return nvdaController64_brailleMessage(text) == 0;
            }

            return nvdaController32_brailleMessage(text) == 0;
        }

        public static bool SpeakSpelling(string text)
        {
            if (Is64bit())
            {
                return nvdaController64_speakSpelling(text) == 0;
            }

            return nvdaController32_speakSpelling(text) == 0;
        }

        /// <summary>
        /// Reverses the usual test: any nonzero result means true and 0 means false.
        /// </summary>
        public static bool IsSpeaking()
        {
            if (Is64bit())
            {
                return nvdaController64_isSpeaking() != 0;
            }

            return nvdaController32_isSpeaking() != 0;
        }

        /// <summary>
        /// The unsigned native result is cast to int, which in the default unchecked context turns
        /// a value above int.MaxValue into a negative number.
        /// </summary>
        public static int GetPitch()
        {
            if (Is64bit())
            {
                return (int)nvdaController64_getPitch();
            }

            return (int)nvdaController32_getPitch();
        }


        /// <summary>
        /// Passes pitch through with no range check; returns true on a 0 result.
        /// </summary>
        public static bool SetPitch(int pitch)
        {
            if (Is64bit())
            {
                return nvdaController64_setPitch(pitch) == 0;
            }

            return nvdaController32_setPitch(pitch) == 0;
        }

        /// <summary>
        /// Uses the same uint-to-int cast as GetPitch.
        /// </summary>
        public static int GetRate()
        {
            if (Is64bit())
            {
                return (int)nvdaController64_getRate();
            }

            return (int)nvdaController32_getRate();
        }

        public static bool SetRate(int rate)
        {
            if (Is64bit())
            {
                return nvdaController64_setRate(rate) == 0;
            }

            return nvdaController32_setRate(rate) == 0;
        }

        /// <summary>
        /// Converts the bool to the integer the native function takes: true becomes 1 and false
        /// becomes 0.
        /// </summary>
        public static bool SetAppSleepMode(bool mode)
        {
            if (Is64bit())
            {
                return nvdaController64_setAppSleepMode(mode == true ? 1 : 0) == 0;
            }

            return nvdaController32_setAppSleepMode(mode == true ? 1 : 0) == 0;
        }
}
