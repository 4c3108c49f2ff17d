/* Stand-in for the touchpad driver, which these machines lack: the two kernel32 calls that
 * Evritra.Library.DevIoCtrl makes. Built into libkernel32.so and loaded with LD_PRELOAD, since
 * Mono's own config maps kernel32.dll to its runtime. CreateFile of the device name gives a
 * handle; DeviceIoControl answers the max X/Y command from KTP_MAX_X / KTP_MAX_Y (3000 x 1800
 * when unset) and counts the settings-changed command. Each call is printed on stderr as
 * "kernel32: ...". */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define DEVICE_NAME "\\\\.\\EvritraTP"
#define DEVICE_HANDLE ((void *)0x4b5450)
#define INVALID_HANDLE_VALUE ((void *)-1)
#define IOCTL_KTP_COMMAND 0x222000
#define KTP_GET_MAX_XY 1
#define KTP_SETTING_CHANGED 2

/* Kernel_Struct.Struct._USERMODE_DATA_CONTENT and _PACKET_DATA */
struct usermode_data_content { uint64_t WhichPort, ReportMode, ReportKind, DataLength, DataLengthIndex, Data; };
struct packet_data { uint64_t PacketNumber, GetPacketLength; struct usermode_data_content PacketData[8]; };

static int settings_changed;

static uint64_t env_or(const char *name, uint64_t fallback)
{
    const char *value = getenv(name);
    return value && *value ? strtoull(value, NULL, 10) : fallback;
}

void *CreateFile(const char *name, uint32_t access, uint32_t share, void *security,
                 uint32_t creation, uint32_t flags, void *template_file)
{
    int found = strcmp(name, DEVICE_NAME) == 0;
    fprintf(stderr, "kernel32: CreateFile %s: %s\n", name, found ? "opened" : "no such device");
    return found ? DEVICE_HANDLE : INVALID_HANDLE_VALUE;
}

int DeviceIoControl(void *device, uint32_t code, void *in, uint32_t in_size, void *out,
                    uint32_t out_size, uint32_t *returned, void *overlapped)
{
    const uint8_t *command = in;
    struct packet_data *reply = out;

    *returned = 0;
    if (device != DEVICE_HANDLE || code != IOCTL_KTP_COMMAND || in_size < 2) {
        fprintf(stderr, "kernel32: DeviceIoControl refused\n");
        return 0;
    }
    if (command[0] == KTP_GET_MAX_XY && out_size >= sizeof *reply) {
        memset(reply, 0, sizeof *reply);
        reply->PacketNumber = 2;
        reply->PacketData[0].Data = env_or("KTP_MAX_X", 3000);
        reply->PacketData[1].Data = env_or("KTP_MAX_Y", 1800);
        *returned = sizeof *reply;
        fprintf(stderr, "kernel32: max XY %llu x %llu\n", (unsigned long long)reply->PacketData[0].Data,
                (unsigned long long)reply->PacketData[1].Data);
        return 1;
    }
    if (command[0] == KTP_SETTING_CHANGED) {
        fprintf(stderr, "kernel32: settings changed (%d)\n", ++settings_changed);
        return 1;
    }
    fprintf(stderr, "kernel32: unknown command %u\n", command[0]);
    return 0;
}
