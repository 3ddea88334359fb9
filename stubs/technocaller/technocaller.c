/* Stand-in (S6) for DllTechnoCaller.dll, the caller-ID box's native library: a plain stand-in for a device.
   Each number written to the queue file, one per line, is reported once as an incoming call:
   GetNewAnswer returns 2 and GetCallerID then fills in the number; with nothing queued GetNewAnswer returns 0.
   Queue file: environment variable TECHNOCALLER_QUEUE, default /tmp/technocaller.queue.
   A reported line is marked by overwriting its first character with '#'; such lines and empty ones are skipped.
   Only the two functions that the agent reaches are exported. SmsWin.csproj builds it as libDllTechnoCaller.so
   beside SmsWin.exe, where Mono finds it. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char number[300];

short GetNewAnswer(char *data)
{
    const char *path = getenv("TECHNOCALLER_QUEUE");
    FILE *f = fopen(path ? path : "/tmp/technocaller.queue", "r+");
    char line[300];
    long start;
    if (!f)
        return 0;
    for (start = ftell(f); fgets(line, sizeof line, f); start = ftell(f))
    {
        size_t n = strcspn(line, "\r\n");
        if (line[n] == '\0')
            break; /* line not finished yet */
        if (n == 0 || line[0] == '#')
            continue;
        line[n] = '\0';
        strcpy(number, line);
        fseek(f, start, SEEK_SET);
        fputc('#', f);
        fclose(f);
        return 2;
    }
    fclose(f);
    return 0;
}

void GetCallerID(short *DeviceIndex, short *LineIndex, char *CallerIDNumber)
{
    strcpy(CallerIDNumber, number);
}
