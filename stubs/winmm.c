/* Stand-in for the sound device behind winmm.dll's mciSendString, which these machines don't
   have. Built into libwinmm.so beside LanriLor.exe. It keeps the open aliases and writes each
   clip it would play to stderr as "MCI play <path>". */
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_DUPLICATE_ALIAS 289
#define MCIERR_UNRECOGNIZED_COMMAND 261

static char aliases[16][64];
static char paths[16][1024];

static int find(const char *alias)
{
    for (int i = 0; i < 16; i++)
        if (aliases[i][0] && strcmp(aliases[i], alias) == 0) return i;
    return -1;
}

int mciSendString(const char *command, char *buffer, int size, void *callback)
{
    char verb[16], alias[64], path[1024];
    if (sscanf(command, "open \"%1023[^\"]\" type %*s alias %63s", path, alias) == 2) {
        for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
        if (access(path, R_OK) != 0) return MCIERR_FILE_NOT_FOUND;
        if (find(alias) >= 0) return MCIERR_DUPLICATE_ALIAS;
        int free_slot;
        for (free_slot = 0; free_slot < 16 && aliases[free_slot][0]; free_slot++);
        if (free_slot == 16) return MCIERR_DUPLICATE_ALIAS;
        strcpy(aliases[free_slot], alias);
        strcpy(paths[free_slot], path);
        return 0;
    }
    if (sscanf(command, "%15s %63s", verb, alias) != 2) return MCIERR_UNRECOGNIZED_COMMAND;
    int slot = find(alias);
    if (slot < 0) return MCIERR_INVALID_DEVICE_NAME;
    if (strcmp(verb, "play") == 0) fprintf(stderr, "MCI play %s\n", paths[slot]);
    else if (strcmp(verb, "close") == 0) aliases[slot][0] = 0;
    else if (strcmp(verb, "stop") != 0) return MCIERR_UNRECOGNIZED_COMMAND;
    return 0;
}
