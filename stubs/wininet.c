/* Stand-in for the wininet calls of the program (InternetSetOption and the URL-cache calls),
 * built as libwininet.so beside the program, where Mono finds it. The URL cache is a folder of
 * entry files, named by the environment setting WININET_CACHE_DIR (default: ~/.wininet-cache):
 * each regular file is one entry, its first line the entry's URL. "Cookie:..." entries are
 * cookies, "Visited:..." entries history, the rest cached files. */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define COOKIE_CACHE_ENTRY 0x00100000
#define URLHISTORY_CACHE_ENTRY 0x00200000
#define NORMAL_CACHE_ENTRY 0x00000001

/* The layout of INTERNET_CACHE_ENTRY_INFOA: the program reads the URL and the entry type. */
typedef struct {
    unsigned int dwStructSize;
    char *lpszSourceUrlName;
    char *lpszLocalFileName;
    unsigned int CacheEntryType;
    unsigned int dwUseCount, dwHitRate, dwSizeLow, dwSizeHigh;
    unsigned int times[8];
    char *lpHeaderInfo;
    unsigned int dwHeaderInfoSize;
    char *lpszFileExtension;
    unsigned int dwExemptDelta;
} CacheEntry;

typedef struct { DIR *dir; char path[4096]; } FindHandle;

static void cache_dir(char *out, size_t size)
{
    const char *dir = getenv("WININET_CACHE_DIR");
    if (dir && *dir) snprintf(out, size, "%s", dir);
    else snprintf(out, size, "%s/.wininet-cache", getenv("HOME") ? getenv("HOME") : ".");
}

/* Reads the URL of the entry file; 0 when it is no entry. */
static int entry_url(const char *file, char *url, size_t size)
{
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    int ok = fgets(url, (int)size, f) != NULL;
    fclose(f);
    if (!ok) return 0;
    url[strcspn(url, "\r\n")] = '\0';
    return *url != '\0';
}

/* Fills the caller's buffer with the next entry: 1 done, 0 at the end or when the buffer is too
 * small (then *size holds the size it needs, and the same entry comes again). */
static int next_entry(FindHandle *h, CacheEntry *info, unsigned int *size)
{
    for (;;) {
        long pos = telldir(h->dir);
        struct dirent *e = readdir(h->dir);
        if (!e) return 0;
        char file[8192], url[4096];
        snprintf(file, sizeof file, "%s/%s", h->path, e->d_name);
        if (e->d_name[0] == '.' || !entry_url(file, url, sizeof url)) continue;
        unsigned int need = sizeof(CacheEntry) + strlen(url) + 1 + strlen(file) + 1;
        if (!info || *size < need) {
            *size = need;
            seekdir(h->dir, pos);
            return 0;
        }
        memset(info, 0, sizeof *info);
        info->dwStructSize = sizeof *info;
        info->lpszSourceUrlName = (char *)(info + 1);
        strcpy(info->lpszSourceUrlName, url);
        info->lpszLocalFileName = info->lpszSourceUrlName + strlen(url) + 1;
        strcpy(info->lpszLocalFileName, file);
        info->CacheEntryType = strncmp(url, "Cookie:", 7) == 0 ? COOKIE_CACHE_ENTRY
            : strncmp(url, "Visited:", 8) == 0 ? URLHISTORY_CACHE_ENTRY : NORMAL_CACHE_ENTRY;
        *size = need;
        return 1;
    }
}

void *FindFirstUrlCacheEntry(const char *pattern, CacheEntry *info, unsigned int *size)
{
    FindHandle *h = calloc(1, sizeof *h);
    (void)pattern;
    cache_dir(h->path, sizeof h->path);
    h->dir = opendir(h->path);
    if (h->dir && next_entry(h, info, size)) return h;
    if (h->dir) closedir(h->dir);
    free(h);
    return NULL;
}

int FindNextUrlCacheEntry(FindHandle *h, CacheEntry *info, unsigned int *size)
{
    return h && next_entry(h, info, size);
}

int FindCloseUrlCache(FindHandle *h)
{
    if (!h) return 0;
    closedir(h->dir);
    free(h);
    return 1;
}

int DeleteUrlCacheEntry(const char *urlName)
{
    char path[4096], file[8192], url[4096];
    int deleted = 0;
    cache_dir(path, sizeof path);
    DIR *d = opendir(path);
    if (!d) return 0;
    struct dirent *e;
    while ((e = readdir(d)) != NULL) {
        snprintf(file, sizeof file, "%s/%s", path, e->d_name);
        if (e->d_name[0] != '.' && entry_url(file, url, sizeof url) && strcmp(url, urlName) == 0)
            deleted |= unlink(file) == 0;
    }
    closedir(d);
    return deleted;
}

/* The program only tells WinINet that the proxy settings changed: nothing to do here. */
int InternetSetOption(void *handle, unsigned int option, void *buffer, unsigned int length)
{
    (void)handle; (void)option; (void)buffer; (void)length;
    return 1;
}
