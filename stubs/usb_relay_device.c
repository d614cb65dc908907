/* Stand-in for the native USB HID relay driver (usb_relay_device.dll), built as
 * libusb_relay_device.so. It simulates the boards that USB_RELAY_BOARDS names, a comma-separated
 * list of SERIAL:CHANNELS (for example "QAAMZ:2,HURTM:8"); the variable is read at every
 * enumeration, so boards come and go between calls. Channel state lives in this process. */
#include <stdlib.h>
#include <string.h>

struct usb_relay_device_info {
    char *serial_number;
    char *device_path;
    int type;
    struct usb_relay_device_info *next;
};

#define MAX_BOARDS 16

static struct usb_relay_device_info *boards;
static struct { char serial[64]; int channels; int status; } opened[MAX_BOARDS];

static void free_boards(void)
{
    while (boards) {
        struct usb_relay_device_info *next = boards->next;
        free(boards->serial_number);
        free(boards->device_path);
        free(boards);
        boards = next;
    }
}

struct usb_relay_device_info *usb_relay_device_enumerate(void)
{
    const char *list = getenv("USB_RELAY_BOARDS");
    struct usb_relay_device_info **tail = &boards;
    char *copy, *entry, *save = NULL;

    free_boards();
    if (!list) return NULL;
    copy = strdup(list);
    for (entry = strtok_r(copy, ",", &save); entry; entry = strtok_r(NULL, ",", &save)) {
        char *colon = strchr(entry, ':');
        struct usb_relay_device_info *info = calloc(1, sizeof *info);
        if (colon) *colon = '\0';
        info->serial_number = strdup(entry);
        info->device_path = strdup("/dev/hidraw-sim");
        info->type = colon ? atoi(colon + 1) : 1;
        *tail = info;
        tail = &info->next;
    }
    free(copy);
    return boards;
}

int usb_relay_device_open_with_serial_number(const char *serial_number, unsigned len)
{
    struct usb_relay_device_info *info;
    int handle;

    for (info = boards; info; info = info->next) {
        if (strlen(info->serial_number) != len || strncmp(info->serial_number, serial_number, len) != 0) continue;
        for (handle = 1; handle <= MAX_BOARDS; handle++) {
            if (opened[handle - 1].channels == 0 || strcmp(opened[handle - 1].serial, info->serial_number) == 0) {
                strncpy(opened[handle - 1].serial, info->serial_number, sizeof opened[0].serial - 1);
                opened[handle - 1].channels = info->type;
                return handle;
            }
        }
    }
    return 0;
}

static int valid(int handle, int channel)
{
    return handle >= 1 && handle <= MAX_BOARDS && opened[handle - 1].channels > 0
        && channel >= 1 && channel <= opened[handle - 1].channels;
}

int usb_relay_device_open_one_relay_channel(int handle, int channel)
{
    if (!valid(handle, channel)) return 1;
    opened[handle - 1].status |= 1 << (channel - 1);
    return 0;
}

int usb_relay_device_close_one_relay_channel(int handle, int channel)
{
    if (!valid(handle, channel)) return 1;
    opened[handle - 1].status &= ~(1 << (channel - 1));
    return 0;
}

int usb_relay_device_close_all_relay_channel(int handle)
{
    if (!valid(handle, 1)) return 1;
    opened[handle - 1].status = 0;
    return 0;
}

int usb_relay_device_get_status(int handle, unsigned int *status)
{
    if (!valid(handle, 1)) return 1;
    *status = opened[handle - 1].status;
    return 0;
}

int usb_relay_exit(void)
{
    free_boards();
    memset(opened, 0, sizeof opened);
    return 0;
}
