/* The phone's stand-in for coredll.dll: each key that the program presses is appended to keys.txt in the working folder. */
#include <stdio.h>

void keybd_event(unsigned char vk, unsigned char scan, int flags, int extra)
{
    FILE *keys = fopen("keys.txt", "a");
    if (keys == NULL)
        return;
    fprintf(keys, "%d %d %d %d\n", vk, scan, flags, extra);
    fclose(keys);
}
