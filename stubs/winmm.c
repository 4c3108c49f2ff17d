/* Stand-in for winmm's mciSendString, the Windows media player (a renderer these machines
 * lack), as Evritra.Library.MciLib calls it. Built into libwinmm.so. It keeps the aliases
 * that were opened, answers 263 (MCIERR_INVALID_DEVICE_NAME) for a command on any other, and
 * prints each command on stderr as "winmm: <command>". It shows nothing and cannot post
 * MM_MCINOTIFY to a Mono window. */
#include <stdio.h>
#include <string.h>

#define MCIERR_INVALID_DEVICE_NAME 263
#define MAX_ALIASES 64
#define ALIAS_LENGTH 64

static char aliases[MAX_ALIASES][ALIAS_LENGTH];
static int alias_count;

static int is_open(const char *alias)
{
    for (int i = 0; i < alias_count; i++)
        if (strcmp(aliases[i], alias) == 0)
            return 1;
    return 0;
}

unsigned mciSendString(const char *command, char *result, unsigned result_length, void *callback)
{
    char verb[16], alias[ALIAS_LENGTH];
    const char *named;

    fprintf(stderr, "winmm: %s\n", command);
    if (strncmp(command, "open ", 5) == 0) {
        named = strstr(command, " alias ");
        if (!named || sscanf(named + 7, "%63s", alias) != 1)
            return MCIERR_INVALID_DEVICE_NAME;
        if (!is_open(alias) && alias_count < MAX_ALIASES)
            strcpy(aliases[alias_count++], alias);
        return 0;
    }
    if (sscanf(command, "%15s %63s", verb, alias) != 2 || !is_open(alias))
        return MCIERR_INVALID_DEVICE_NAME;
    return 0;
}
