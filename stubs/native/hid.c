/* Stands in for the Windows HID stack that USBHID (src/Communication/USB/USBHID.cs) calls through WindowsAPI
   (src/Communication/USB/USBWindowsAPIClass.cs): hid.dll HidD_GetHidGuid, HidD_GetPreparsedData, HidP_GetCaps, HidD_FreePreparsedData;
   setupapi.dll SetupDiGetClassDevs, SetupDiEnumDeviceInterfaces, SetupDiGetDeviceInterfaceDetail,
   SetupDiDestroyDeviceInfoList; kernel32.dll CreateFile and CloseHandle of the device. src/App.config maps these
   entry points onto libhid.so.
   It presents one HID device, present while its device node exists: the path in the environment variable
   LORSATIX_HID, by default /tmp/plcsim-hid (plcsim --hid PATH makes it, a pseudo-terminal whose other end serves
   the reports). The device has one input and one output report of 64 bytes; with the report id byte in front each
   is 65 bytes long, as HidP_GetCaps reports them.
   USBHID reads and writes the device through a FileStream on the handle CreateFile returns. Mono's FileStream takes
   only a handle that Mono opened itself (a bare descriptor is refused as an invalid handle), so CreateFile and
   CloseHandle open and close the device through the runtime's own file calls (System.IO.MonoIO.Open and Close),
   with the arguments turned into their .NET equivalents. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define REPORTLEN 65                /* report id + 64 bytes */

typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } Guid;

typedef struct {                    /* WindowsAPI.SP_DEVICE_INTERFACE_DATA */
    int32_t cbSize;
    Guid InterfaceClassGuid;
    int32_t Flags;
    int32_t Reserved;               /* here: the index of the device in its list */
} DeviceInterfaceData;

typedef struct {                    /* HIDP_CAPS (src/Communication/USB/USB_API_Struct.cs) */
    uint16_t Usage, UsagePage, InputReportByteLength, OutputReportByteLength, FeatureReportByteLength, Reserved[17];
    uint16_t NumberLinkCollectionNodes, NumberInputButtonCaps, NumberInputValueCaps, NumberInputDataIndices;
    uint16_t NumberOutputButtonCaps, NumberOutputValueCaps, NumberOutputDataIndices;
    uint16_t NumberFeatureButtonCaps, NumberFeatureValueCaps, NumberFeatureDataIndices;
} HidpCaps;

typedef struct {                    /* what SetupDiGetClassDevs found: the device paths of one interface class */
    Guid guid;
    int count;
    char *path[1];
} DeviceList;

/* the HID interface class {4D1E55B2-F16F-11CF-88CB-001111000030} */
static const Guid hidGuid = { 0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 } };

static const char *DevicePath(void)
{
    const char *p = getenv("LORSATIX_HID");
    return p && *p ? p : "/tmp/plcsim-hid";
}

void HidD_GetHidGuid(Guid *guid)
{
    *guid = hidGuid;
}

/* The present devices of the class: the one HID device when its node exists (a link to a gone node does not count) */
intptr_t SetupDiGetClassDevs(const Guid *guid, uint32_t enumerator, intptr_t hwnd, uint32_t flags)
{
    DeviceList *list = calloc(1, sizeof(DeviceList));
    list->guid = *guid;
    if (!memcmp(guid, &hidGuid, sizeof(Guid)) && access(DevicePath(), R_OK | W_OK) == 0)
        list->path[list->count++] = strdup(DevicePath());
    return (intptr_t)list;
}

int SetupDiEnumDeviceInterfaces(intptr_t devs, const void *devInfo, const Guid *guid, uint32_t index,
                                DeviceInterfaceData *data)
{
    DeviceList *list = (DeviceList *)devs;
    if (memcmp(guid, &list->guid, sizeof(Guid)) || index >= (uint32_t)list->count)
        return 0;
    data->InterfaceClassGuid = *guid;
    data->Flags = 1;                /* SPINT_ACTIVE */
    data->Reserved = index;
    return 1;
}

/* SP_DEVICE_INTERFACE_DETAIL_DATA: cbSize, then the path; without a buffer of the needed size only the size */
int SetupDiGetDeviceInterfaceDetail(intptr_t devs, const DeviceInterfaceData *data, char *detail, int size,
                                    int *required, const void *devInfo)
{
    const char *path = ((DeviceList *)devs)->path[data->Reserved];
    int need = 4 + (int)strlen(path) + 1;
    if (required)
        *required = need;
    if (!detail || size < need)
        return 0;
    strcpy(detail + 4, path);
    return 1;
}

int SetupDiDestroyDeviceInfoList(intptr_t devs)
{
    DeviceList *list = (DeviceList *)devs;
    for (int i = 0; i < list->count; i++)
        free(list->path[i]);
    free(list);
    return 1;
}

/* The preparsed data of the device: its capabilities */
int HidD_GetPreparsedData(intptr_t handle, HidpCaps **preparsed)
{
    HidpCaps *caps = calloc(1, sizeof(HidpCaps));
    caps->UsagePage = 0xFF00;       /* vendor defined */
    caps->Usage = 1;
    caps->InputReportByteLength = caps->OutputReportByteLength = REPORTLEN;
    caps->NumberLinkCollectionNodes = 1;
    caps->NumberInputValueCaps = caps->NumberOutputValueCaps = 1;
    caps->NumberInputDataIndices = caps->NumberOutputDataIndices = 1;
    *preparsed = caps;
    return 1;
}

uint32_t HidP_GetCaps(const HidpCaps *preparsed, HidpCaps *caps)
{
    *caps = *preparsed;
    return 0x00110000;              /* HIDP_STATUS_SUCCESS */
}

int HidD_FreePreparsedData(HidpCaps *preparsed)
{
    free(preparsed);
    return 1;
}

/* The part of Mono's embedding API (exported by the mono executable) that calls System.IO.MonoIO */
typedef struct MonoObject MonoObject;
typedef struct MonoMethodDesc MonoMethodDesc;
void *mono_get_corlib(void);
void *mono_domain_get(void);
void *mono_class_from_name(void *image, const char *nameSpace, const char *name);
MonoMethodDesc *mono_method_desc_new(const char *name, int includeNamespace);
void *mono_method_desc_search_in_class(MonoMethodDesc *desc, void *klass);
void mono_method_desc_free(MonoMethodDesc *desc);
MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
void *mono_string_new(void *domain, const char *text);
void *mono_object_unbox(MonoObject *obj);

static void *MonoIO(const char *method)
{
    MonoMethodDesc *desc = mono_method_desc_new(method, 0);
    void *m = mono_method_desc_search_in_class(desc, mono_class_from_name(mono_get_corlib(), "System.IO", "MonoIO"));
    mono_method_desc_free(desc);
    return m;
}

/* GENERIC_READ/WRITE are FileAccess Read/Write, the creation dispositions and share modes have the values of FileMode
   and FileShare, the flags (FILE_FLAG_OVERLAPPED) those of FileOptions (Asynchronous); -1 when it cannot be opened */
intptr_t CreateFile(const char *path, uint32_t access, uint32_t share, uint32_t security, uint32_t disposition,
                    uint32_t flags, int template)
{
    int32_t mode = disposition, fileAccess = (access >> 31 & 1) | (access >> 29 & 2), fileShare = share, options = flags;
    int32_t error = 0;
    void *args[] = { mono_string_new(mono_domain_get(), path), &mode, &fileAccess, &fileShare, &options, &error };
    MonoObject *exc = NULL;
    MonoObject *handle = mono_runtime_invoke(MonoIO(":Open(string,FileMode,FileAccess,FileShare,FileOptions,MonoIOError&)"),
                                             NULL, args, &exc);
    return exc || error ? -1 : *(intptr_t *)mono_object_unbox(handle);
}

int CloseHandle(intptr_t handle)
{
    int32_t error = 0;
    void *args[] = { &handle, &error };
    MonoObject *exc = NULL;
    MonoObject *ok = mono_runtime_invoke(MonoIO(":Close(intptr,MonoIOError&)"), NULL, args, &exc);
    return !exc && *(uint8_t *)mono_object_unbox(ok);
}
