/*
 * Stand-in for Windows' device setup (setupapi.dll, cfgmgr32.dll, advapi32.dll), built into
 * libsetupapi.so, libcfgmgr32.so and libadvapi32.so; only the functions DevInfo calls, with the
 * parameter types of its DllImport declarations.
 * The present devices are read from the file that the setting SETUPAPI_DEVICES names, a line each:
 * <class name><TAB><friendly name>. The classes are the distinct class names in file order.
 * A class's GUID carries its index; its registry key's default value (the class description) is
 * its name. Handles are small numbers.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int BOOL;
typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
typedef struct { uint32_t size; GUID class_guid; uint32_t dev_inst; uintptr_t reserved; } SP_DEVINFO_DATA;

#define MAX_ITEMS 256
#define MAX_TEXT 256
#define MAX_LISTS 64
#define KEY_BASE 0x100
#define INVALID_HANDLE_VALUE ((intptr_t)-1)
#define CR_SUCCESS 0
#define CR_NO_SUCH_VALUE 37
#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_MORE_DATA 234
#define SPDRP_FRIENDLYNAME 12

static const uint8_t class_tag[8] = { 'S', 'E', 'T', 'U', 'P', 'A', 'P', 'I' };

static char class_names[MAX_ITEMS][MAX_TEXT];
static int class_count;
static char device_names[MAX_ITEMS][MAX_TEXT];
static int device_class[MAX_ITEMS];
static int device_count;

/* An open device list: its class, and the device that SetupDiEnumDeviceInfo enumerated last,
   since SP_DEVINFO_DATA only arrives as a copy. */
static struct { int used, class_index, device; } lists[MAX_LISTS];

/* Each of the three libraries is its own copy of this file, so every entry point reads the device
   file afresh rather than trusting what another copy, or an earlier file, left behind. */
static void load(void)
{
    const char *path = getenv("SETUPAPI_DEVICES");
    char line[2 * MAX_TEXT];
    FILE *file;

    class_count = device_count = 0;
    if (path == NULL || (file = fopen(path, "r")) == NULL)
        return;
    while (device_count < MAX_ITEMS && fgets(line, sizeof line, file) != NULL)
    {
        char *tab = strchr(line, '\t');
        int c;
        if (tab == NULL)
            continue;
        *tab = 0;
        tab[strcspn(tab + 1, "\r\n") + 1] = 0;
        for (c = 0; c < class_count && strcmp(class_names[c], line) != 0; c++)
            ;
        if (c == class_count)
            snprintf(class_names[class_count++], MAX_TEXT, "%s", line);
        device_class[device_count] = c;
        snprintf(device_names[device_count++], MAX_TEXT, "%s", tab + 1);
    }
    fclose(file);
}

static GUID class_guid(int index)
{
    GUID guid = { (uint32_t)index, 0, 0, { 0 } };
    memcpy(guid.data4, class_tag, sizeof class_tag);
    return guid;
}

static int class_of(const GUID *guid)
{
    if (memcmp(guid->data4, class_tag, sizeof class_tag) != 0 || guid->data1 >= (uint32_t)class_count)
        return -1;
    return (int)guid->data1;
}

/* Copies text with its terminator when it fits in size bytes; needed gets the size it takes. */
static BOOL copy_text(const char *text, char *buffer, uint32_t size, uint32_t *needed)
{
    uint32_t length = (uint32_t)strlen(text) + 1;
    if (needed != NULL)
        *needed = length;
    if (buffer == NULL || size < length)
        return 0;
    memcpy(buffer, text, length);
    return 1;
}

static int list_of(intptr_t handle)
{
    return (handle >= 1 && handle <= MAX_LISTS && lists[handle - 1].used) ? (int)handle - 1 : -1;
}

/* setupapi.dll */

BOOL SetupDiClassGuidsFromNameA(const char *class_name, GUID *guids, uint32_t size, uint32_t *required)
{
    int c;
    load();
    for (c = 0; c < class_count && strcmp(class_names[c], class_name) != 0; c++)
        ;
    *required = c < class_count ? 1 : 0;
    if (*required > size)
        return 0;
    if (*required)
        guids[0] = class_guid(c);
    return 1;
}

intptr_t SetupDiGetClassDevsA(const GUID *class_guid_in, uint32_t enumerator, void *parent, uint32_t flags)
{
    int c, l;
    load();
    if ((c = class_of(class_guid_in)) < 0)
        return INVALID_HANDLE_VALUE;
    for (l = 0; l < MAX_LISTS; l++)
        if (!lists[l].used)
        {
            lists[l].used = 1;
            lists[l].class_index = c;
            lists[l].device = -1;
            return l + 1;
        }
    return INVALID_HANDLE_VALUE;
}

/* As on Windows, the caller's cbSize must be this process's size of SP_DEVINFO_DATA. */
BOOL SetupDiEnumDeviceInfo(intptr_t handle, uint32_t index, SP_DEVINFO_DATA *device_info_data)
{
    int l = list_of(handle), d;
    if (l < 0 || device_info_data->size != sizeof(SP_DEVINFO_DATA))
        return 0;
    load();
    for (d = 0; d < device_count; d++)
        if (device_class[d] == lists[l].class_index && index-- == 0)
        {
            lists[l].device = d;
            return 1;
        }
    return 0;
}

BOOL SetupDiGetDeviceRegistryPropertyA(intptr_t handle, void *device_info_data, uint32_t property,
    uint32_t reg_data_type, char *buffer, uint32_t size, void *required)
{
    int l = list_of(handle);
    if (l < 0 || lists[l].device < 0 || property != SPDRP_FRIENDLYNAME)
        return 0;
    load();
    return lists[l].device < device_count && copy_text(device_names[lists[l].device], buffer, size, NULL);
}

BOOL SetupDiDestroyDeviceInfoList(intptr_t handle)
{
    int l = list_of(handle);
    if (l < 0)
        return 0;
    lists[l].used = 0;
    return 1;
}

BOOL SetupDiClassNameFromGuidA(const GUID *guid, char *buffer, uint32_t size, uint32_t *required)
{
    int c;
    load();
    if ((c = class_of(guid)) < 0)
        return 0;
    return copy_text(class_names[c], buffer, size, required);
}

intptr_t SetupDiOpenClassRegKeyExA(const GUID *guid, uint32_t sam_desired, int flags, void *machine, uint32_t reserved)
{
    int c;
    load();
    return (c = class_of(guid)) < 0 ? INVALID_HANDLE_VALUE : KEY_BASE + c;
}

/* cfgmgr32.dll */

uint32_t CM_Enumerate_Classes(uint32_t index, GUID *guid, uint32_t flags)
{
    load();
    if (index >= (uint32_t)class_count)
        return CR_NO_SUCH_VALUE;
    *guid = class_guid((int)index);
    return CR_SUCCESS;
}

/* advapi32.dll: reads the default value of a class key from SetupDiOpenClassRegKeyExA, and closes
   it. */

uint32_t RegQueryValueA(intptr_t key, uint32_t sub_key, char *buffer, uint32_t *size)
{
    int c = (int)(key - KEY_BASE);
    load();
    if (c < 0 || c >= class_count)
        return ERROR_INVALID_HANDLE;
    if (!copy_text(class_names[c], buffer, *size, size))
        return ERROR_MORE_DATA;
    return ERROR_SUCCESS;
}

uint32_t RegCloseKey(intptr_t key)
{
    int c = (int)(key - KEY_BASE);
    load();
    return c >= 0 && c < class_count ? ERROR_SUCCESS : ERROR_INVALID_HANDLE;
}
