/* Stand-in for NVDA's controller client (nvdaControllerClient64.dll), the screen reader's
   host link, which these machines don't have. Built into libnvdaControllerClient64.so beside
   LanriLor.exe. NVDA counts as running unless NVDA_STANDIN=off; spoken text goes to stderr. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

unsigned int nvdaController_testIfRunning(void)
{
    const char *state = getenv("NVDA_STANDIN");
    return state != NULL && strcmp(state, "off") == 0 ? 1717 : 0;
}

/* text is UTF-16, written out as UTF-8 */
unsigned int nvdaController_speakText(const unsigned short *text)
{
    fputs("NVDA: ", stderr);
    for (; *text; text++) {
        unsigned int c = *text;
        if (c >= 0xD800 && c < 0xDC00 && text[1] >= 0xDC00 && text[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++text - 0xDC00);
        if (c < 0x80) fputc(c, stderr);
        else if (c < 0x800) fprintf(stderr, "%c%c", 0xC0 | c >> 6, 0x80 | (c & 0x3F));
        else if (c < 0x10000) fprintf(stderr, "%c%c%c", 0xE0 | c >> 12, 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
        else fprintf(stderr, "%c%c%c%c", 0xF0 | c >> 18, 0x80 | (c >> 12 & 0x3F), 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
    }
    fputc('\n', stderr);
    return 0;
}
