/* Stand-in for Windows' COM runtime (ole32.dll) with the CAD viewer component's ToolBox
 * registered in it; the component itself is not rebuilt. Mono creates a ComImport class by
 * calling CoCreateInstance from "ole32.dll": built as stubs/libole32.so and found through
 * LD_LIBRARY_PATH, this file answers it. The ToolBox keeps its docked flag and the last
 * button number it was given, and prints each call. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;

#define S_OK ((HRESULT)0)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID CLSID_ToolBoxClass = {0xCB853643, 0xA7CB, 0x43BE, {0x8C, 0x22, 0xA2, 0x1C, 0xB5, 0x2A, 0xF2, 0xBC}};
static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IToolBox = {0x0E684B88, 0xAEEF, 0x4332, {0xAC, 0x7A, 0x28, 0xB4, 0x83, 0xA8, 0x24, 0xB1}};

typedef struct ToolBox ToolBox;

/* IUnknown, then IDispatch, then IToolBox's members in their declared order. */
typedef struct {
    HRESULT (*QueryInterface)(ToolBox *self, const GUID *iid, void **object);
    uint32_t (*AddRef)(ToolBox *self);
    uint32_t (*Release)(ToolBox *self);
    HRESULT (*GetTypeInfoCount)(ToolBox *self);
    HRESULT (*GetTypeInfo)(ToolBox *self);
    HRESULT (*GetIDsOfNames)(ToolBox *self);
    HRESULT (*Invoke)(ToolBox *self);
    HRESULT (*Dock)(ToolBox *self);
    HRESULT (*UnDock)(ToolBox *self);
    HRESULT (*ItemClick)(ToolBox *self, int32_t toolButton);
} ToolBoxVtbl;

struct ToolBox {
    const ToolBoxVtbl *vtbl;
    uint32_t references;
    int32_t docked;
    int32_t lastButton;
};

static int same(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static uint32_t AddRef(ToolBox *self) { return ++self->references; }

static uint32_t Release(ToolBox *self)
{
    uint32_t left = --self->references;
    if (left == 0)
        free(self);
    return left;
}

static HRESULT QueryInterface(ToolBox *self, const GUID *iid, void **object)
{
    if (!same(iid, &IID_IUnknown) && !same(iid, &IID_IDispatch) && !same(iid, &IID_IToolBox)) {
        *object = NULL;
        return E_NOINTERFACE;
    }
    AddRef(self);
    *object = self;
    return S_OK;
}

static HRESULT NotImplemented(ToolBox *self) { (void)self; return E_NOTIMPL; }

static HRESULT Dock(ToolBox *self)
{
    self->docked = 1;
    printf("ToolBox docked\n");
    fflush(stdout);
    return S_OK;
}

static HRESULT UnDock(ToolBox *self)
{
    self->docked = 0;
    printf("ToolBox undocked\n");
    fflush(stdout);
    return S_OK;
}

static HRESULT ItemClick(ToolBox *self, int32_t toolButton)
{
    self->lastButton = toolButton;
    printf("ToolBox button %d clicked\n", toolButton);
    fflush(stdout);
    return S_OK;
}

static const ToolBoxVtbl toolBoxVtbl = {
    QueryInterface, AddRef, Release,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented,
    Dock, UnDock, ItemClick
};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **object)
{
    (void)outer; (void)context;
    *object = NULL;
    if (!same(clsid, &CLSID_ToolBoxClass))
        return REGDB_E_CLASSNOTREG;
    ToolBox *toolBox = calloc(1, sizeof *toolBox);
    if (toolBox == NULL)
        return E_OUTOFMEMORY;
    toolBox->vtbl = &toolBoxVtbl;
    toolBox->lastButton = -1;
    AddRef(toolBox);
    HRESULT result = QueryInterface(toolBox, iid, object);
    Release(toolBox);
    return result;
}

/* For the tests alone: the docked flag of the ToolBox behind an IUnknown pointer, and through
 * lastButton the last button number it was given (-1 before any click). */
int32_t ToolBoxState(void *unknown, int32_t *lastButton)
{
    ToolBox *toolBox = unknown;
    *lastButton = toolBox->lastButton;
    return toolBox->docked;
}
