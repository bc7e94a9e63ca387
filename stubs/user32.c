/*
 * Stand-in for Windows' keyboard layouts: the three user32.dll calls that Form1 declares, built as
 * libuser32.so, where Mono looks for "user32.dll". Not Windows' code: a small table of loaded
 * layouts that starts with the user's layout, en-US 00000409, loaded and active. Each change of
 * the active layout prints one line to stderr, such as "keyboard layout: 0000040D".
 */
#include <stdio.h>
#include <stdlib.h>

#define KLF_ACTIVATE 1
#define MAX_LAYOUTS 16

static unsigned long loaded[MAX_LAYOUTS] = { 0x00000409 };
static int loaded_count = 1;
static int active = 0;

/* A layout's HKL carries its language id in both words, as Windows gives it for plain layouts. */
static long hkl_of(int i)
{
    unsigned long lang = loaded[i] & 0xFFFF;
    return (long)((lang << 16) | lang);
}

static void activate(int i)
{
    if (i != active) fprintf(stderr, "keyboard layout: %08lX\n", loaded[i]);
    active = i;
}

long GetKeyboardLayoutName(char *pwszKLID)
{
    sprintf(pwszKLID, "%08lX", loaded[active]);
    return 1;
}

long LoadKeyboardLayout(const char *pwszKLID, unsigned int Flags)
{
    unsigned long klid = strtoul(pwszKLID, NULL, 16);
    int i = 0;
    while (i < loaded_count && loaded[i] != klid) i++;
    if (i == loaded_count)
    {
        if (loaded_count == MAX_LAYOUTS) return 0;
        loaded[loaded_count++] = klid;
    }
    if (Flags & KLF_ACTIVATE) activate(i);
    return hkl_of(i);
}

/* Activates the loaded layout whose language id is the HKL's low word; returns the previous HKL,
   or 0 when no such layout was loaded. */
int ActivateKeyboardLayout(int HKL, int flags)
{
    long previous = hkl_of(active);
    for (int i = 0; i < loaded_count; i++)
    {
        if ((loaded[i] & 0xFFFF) == ((unsigned long)HKL & 0xFFFF))
        {
            activate(i);
            return (int)previous;
        }
    }
    return 0;
}
