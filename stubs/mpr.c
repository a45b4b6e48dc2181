/*
 * Stand-in for the Windows networking library mpr.dll, which Linux lacks. Mono resolves the
 * service's DllImport("mpr.dll") to libmpr.so in the folder of the exe. Only the two functions
 * that NetworkConnect calls are here: a destination that exists as a folder connects, any other
 * gives ERROR_BAD_NET_NAME. Nothing is mounted; the password and user are not checked.
 */
#include <stdint.h>
#include <sys/stat.h>

#define NO_ERROR 0
#define ERROR_BAD_NET_NAME 67

typedef struct {
    uint32_t dwScope;
    uint32_t dwType;
    uint32_t dwDisplayType;
    uint32_t dwUsage;
    const char *lpLocalName;
    const char *lpRemoteName;
    const char *lpComment;
    const char *lpProvider;
} NETRESOURCE;

uint32_t WNetAddConnection2(NETRESOURCE *resource, const char *password, const char *user, uint32_t flags)
{
    struct stat st;
    (void)password; (void)user; (void)flags;
    if (resource == 0 || resource->lpRemoteName == 0 || stat(resource->lpRemoteName, &st) != 0 || !S_ISDIR(st.st_mode))
        return ERROR_BAD_NET_NAME;
    return NO_ERROR;
}

uint32_t WNetCancelConnection2(const char *name, uint32_t flags, int force)
{
    (void)name; (void)flags; (void)force;
    return NO_ERROR;
}
