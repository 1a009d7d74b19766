/* Stand-in for the vendor's RDingUSB.dll (the TEMPer thermometer 0x0C45:0x7401, built as libRDingUSB.so).
 * It answers as a TEMPer device from the text file named by TEMPER_DEVICE, read again at every reading:
 * "<firmware text> <value 1> <value 2>", e.g. "TEMPerHUM_V1.2 23.5 45.0" (temperature and humidity) or
 * "TEMPer2_V3.9 22.0 18.5" (inner and outer probe). With no file there is no device.
 * Reports are 9 bytes: report id 0, then command 0x86 answers the firmware text 8 bytes a read, and
 * command 0x80 answers 0x80 0x04, value 1 and value 2 as big-endian hundredths. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

static int command, part;

static int read_device(char *firmware, double *v1, double *v2)
{
    const char *path = getenv("TEMPER_DEVICE");
    FILE *f = path ? fopen(path, "r") : NULL;
    int n = 0;
    if (f) {
        n = fscanf(f, "%63s %lf %lf", firmware, v1, v2);
        fclose(f);
    }
    return n == 3;
}

intptr_t OpenUSBDevice(int vid, int pid)
{
    char firmware[64];
    double v1, v2;
    return vid == 0x0C45 && pid == 0x7401 && read_device(firmware, &v1, &v2) ? 1 : -1;
}

intptr_t CloseUSBDevice(intptr_t handle)
{
    return 0;
}

int WriteUSB(intptr_t handle, unsigned char *buf, unsigned int len, unsigned long *written)
{
    if (handle != 1 || len < 3)
        return 0;
    command = buf[2];
    part = 0;
    *written = len;
    return 1;
}

static void put(unsigned char *p, double v)
{
    int16_t h = (int16_t)(v * 100 + (v < 0 ? -0.5 : 0.5));
    p[0] = (uint16_t)h >> 8;
    p[1] = (uint16_t)h & 0xff;
}

int ReadUSB(intptr_t handle, unsigned char *buf, unsigned int len, unsigned long *read)
{
    char firmware[64] = {0};
    double v1, v2;
    if (handle != 1 || len < 9 || !read_device(firmware, &v1, &v2))
        return 0;
    memset(buf, 0, len);
    if (command == 0x86) {
        strncpy((char *)buf + 1, firmware + (part < 7 ? part * 8 : 56), 8);
        part++;
    } else {
        buf[1] = 0x80;
        buf[2] = 0x04;
        put(buf + 3, v1);
        put(buf + 5, v2);
    }
    *read = len;
    return 1;
}
