/*
 * Stand-in for the sound-capture part of Windows' winmm.dll: only the waveIn functions that
 * NAudio's WaveIn calls. Each capture device plays a 16-bit PCM WAV file in real time, looping,
 * into the buffers queued on it. The files are named in the WINMM_STUB_WAVE_IN environment
 * variable, separated by ':'; each device is named after its file, and WAVE_MAPPER (-1) is the
 * first. A filled buffer is reported as MM_WIM_DATA to the callback window: Mono's window handles
 * are not Win32 windows, so the message is posted through Mono's own
 * System.Windows.Forms.XplatUI.PostMessage, reached through the embedding API of the mono process.
 * Built as libwinmm.so, which Mono loads for "winmm.dll".
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_ERROR 1
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_INVALPARAM 11
#define WAVERR_BADFORMAT 32
#define WAVERR_STILLPLAYING 33
#define WAVERR_UNPREPARED 34
#define WHDR_DONE 0x01
#define WHDR_PREPARED 0x02
#define WHDR_INQUEUE 0x10
#define MM_WIM_DATA 0x3C0
#define CALLBACK_TYPEMASK 0x70000
#define CALLBACK_WINDOW 0x10000
#define WAVE_FORMAT_PCM 1

typedef struct wavehdr {
    char *lpData;
    uint32_t dwBufferLength;
    uint32_t dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags;
    uint32_t dwLoops;
    struct wavehdr *lpNext;
    uintptr_t reserved;
} WAVEHDR;

#pragma pack(push, 2)
typedef struct {
    uint16_t wFormatTag;
    uint16_t nChannels;
    uint32_t nSamplesPerSec;
    uint32_t nAvgBytesPerSec;
    uint16_t nBlockAlign;
    uint16_t wBitsPerSample;
    uint16_t cbSize;
} WAVEFORMATEX;
#pragma pack(pop)

typedef struct {
    char name[32];
    unsigned char *data;
    uint32_t size;
    uint16_t channels;
    uint32_t rate;
} Source;

typedef struct {
    Source *source;
    void *window;
    uint32_t position;          /* next byte of the source to play */
    uint64_t delivered;         /* bytes played since waveInStart */
    struct timespec started;
    WAVEHDR *queue;
    int running;
    int has_thread;
    pthread_t thread;
    pthread_mutex_t lock;
    pthread_cond_t wake;
} Device;

static Source sources[16];
static int source_count;
static pthread_once_t sources_once = PTHREAD_ONCE_INIT;

static uint32_t le32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t le16(const unsigned char *p) { return p[0] | p[1] << 8; }

/* Reads a 16-bit PCM WAV file whole; returns 0 when it is not one. */
static int load_wav(const char *path, Source *s)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return 0;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *file = malloc(size > 0 ? size : 1);
    int ok = size > 12 && fread(file, 1, size, f) == (size_t)size
        && !memcmp(file, "RIFF", 4) && !memcmp(file + 8, "WAVE", 4);
    fclose(f);
    int bits = 0, tag = 0;
    s->data = NULL;
    for (long at = 12; ok && at + 8 <= size;) {
        uint32_t length = le32(file + at + 4);
        if (length > size - at - 8)
            length = size - at - 8;
        if (!memcmp(file + at, "fmt ", 4) && length >= 16) {
            tag = le16(file + at + 8);
            s->channels = le16(file + at + 10);
            s->rate = le32(file + at + 12);
            bits = le16(file + at + 22);
        } else if (!memcmp(file + at, "data", 4)) {
            s->data = file + at + 8;
            s->size = length - length % (s->channels ? 2 * s->channels : 1);
        }
        at += 8 + length + (length & 1);
    }
    if (!ok || tag != WAVE_FORMAT_PCM || bits != 16 || !s->channels || !s->data || !s->size) {
        free(file);
        return 0;
    }
    const char *base = strrchr(path, '/');
    snprintf(s->name, sizeof s->name, "%s", base ? base + 1 : path);
    return 1;
}

static void load_sources(void)
{
    const char *list = getenv("WINMM_STUB_WAVE_IN");
    if (!list)
        return;
    char *copy = strdup(list), *rest = copy, *path;
    while ((path = strsep(&rest, ":")) && source_count < 16) {
        if (!*path)
            continue;
        if (load_wav(path, &sources[source_count]))
            source_count++;
        else
            fprintf(stderr, "winmm stand-in: %s is not a 16-bit PCM WAV file\n", path);
    }
    free(copy);
}

static int device_count(void)
{
    pthread_once(&sources_once, load_sources);
    return source_count;
}

/* Posts the message through Mono's XplatUI; this thread must be attached to the runtime. */
static void post_message(void *window, int message, void *wparam, void *lparam)
{
    static void *method;
    if (!method) {
        void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
        void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
        void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
        void *image = image_loaded ? image_loaded("System.Windows.Forms") : NULL;
        void *klass = image ? class_from_name(image, "System.Windows.Forms", "XplatUI") : NULL;
        method = klass ? method_from_name(klass, "PostMessage", 4) : NULL;
        if (!method) {
            fprintf(stderr, "winmm stand-in: Mono's XplatUI.PostMessage is not reachable\n");
            return;
        }
    }
    void *(*runtime_invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    void *exception = NULL;
    void *args[] = { &window, &message, &wparam, &lparam };
    runtime_invoke(method, NULL, args, &exception);
}

static double seconds_since(const struct timespec *start)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (now.tv_sec - start->tv_sec) + (now.tv_nsec - start->tv_nsec) / 1e9;
}

/* Copies the next bytes of the looping source into the buffer at the head of the queue, up to
   count, and when it is full (or finish is set) marks it done, unqueues and reports it. Called
   with the lock held. */
static void fill_head(Device *d, uint32_t count, int finish)
{
    WAVEHDR *h = d->queue;
    uint32_t room = h->dwBufferLength - h->dwBytesRecorded;
    if (count > room)
        count = room;
    while (count > 0) {
        uint32_t chunk = d->source->size - d->position;
        if (chunk > count)
            chunk = count;
        memcpy(h->lpData + h->dwBytesRecorded, d->source->data + d->position, chunk);
        h->dwBytesRecorded += chunk;
        d->delivered += chunk;
        d->position = (d->position + chunk) % d->source->size;
        count -= chunk;
    }
    if (h->dwBytesRecorded == h->dwBufferLength || (finish && h->dwBytesRecorded > 0)) {
        d->queue = h->lpNext;
        h->lpNext = NULL;
        h->dwFlags = (h->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
        if (d->window)
            post_message(d->window, MM_WIM_DATA, d, h);
    }
}

static uint32_t bytes_per_second(Device *d) { return d->source->rate * d->source->channels * 2; }

static void *capture(void *arg)
{
    Device *d = arg;
    void *(*root_domain)(void) = dlsym(RTLD_DEFAULT, "mono_get_root_domain");
    void *(*thread_attach)(void *) = dlsym(RTLD_DEFAULT, "mono_thread_attach");
    void (*thread_detach)(void *) = dlsym(RTLD_DEFAULT, "mono_thread_detach");
    void *thread = root_domain && thread_attach ? thread_attach(root_domain()) : NULL;

    pthread_mutex_lock(&d->lock);
    while (d->running) {
        if (!d->queue) {
            pthread_cond_wait(&d->wake, &d->lock);
            continue;
        }
        /* A buffer is full when the clock has played all of its bytes. */
        uint64_t due = (uint64_t)(seconds_since(&d->started) * bytes_per_second(d));
        uint32_t room = d->queue->dwBufferLength - d->queue->dwBytesRecorded;
        if (due >= d->delivered + room) {
            fill_head(d, room, 0);
            continue;
        }
        double wait = (double)(d->delivered + room - due) / bytes_per_second(d);
        struct timespec until;
        clock_gettime(CLOCK_REALTIME, &until);
        until.tv_sec += (time_t)wait;
        until.tv_nsec += (long)((wait - (time_t)wait) * 1e9);
        if (until.tv_nsec >= 1000000000L) {
            until.tv_sec++;
            until.tv_nsec -= 1000000000L;
        }
        pthread_cond_timedwait(&d->wake, &d->lock, &until);
    }
    /* Stopping: the buffer being filled gets what the clock has played and is reported. */
    if (d->queue) {
        uint64_t due = (uint64_t)(seconds_since(&d->started) * bytes_per_second(d));
        uint32_t align = d->source->channels * 2;
        if (due > d->delivered)
            fill_head(d, (uint32_t)(due - d->delivered) / align * align, 1);
    }
    pthread_mutex_unlock(&d->lock);
    if (thread && thread_detach)
        thread_detach(thread);
    return NULL;
}

static void stop(Device *d)
{
    pthread_mutex_lock(&d->lock);
    int had_thread = d->has_thread;
    d->running = 0;
    d->has_thread = 0;
    pthread_cond_signal(&d->wake);
    pthread_mutex_unlock(&d->lock);
    if (had_thread)
        pthread_join(d->thread, NULL);
}

uint32_t waveInGetNumDevs(void)
{
    return device_count();
}

/* WAVEINCAPS with its name as 32 UTF-8 bytes (96 bytes with the WAVEINCAPS2 GUIDs) or as 32
   UTF-16 units (128 bytes), as the caller's size tells. */
uint32_t waveInGetDevCaps(intptr_t device, unsigned char *caps, uint32_t size)
{
    if (device == -1)
        device = 0;
    if (device < 0 || device >= device_count())
        return MMSYSERR_BADDEVICEID;
    if (!caps)
        return MMSYSERR_INVALPARAM;
    Source *s = &sources[device];
    int wide = size >= 128;
    unsigned char full[128] = { 0 };
    int at = 8;
    for (const char *c = s->name; *c && at < 8 + 31 * (wide ? 2 : 1); c++) {
        full[at++] = (unsigned char)*c;
        if (wide)
            full[at++] = 0;
    }
    at = wide ? 72 : 40;
    full[at] = 0xFF;            /* dwFormats: the file's format stands for all */
    full[at + 1] = 0x0F;
    full[at + 4] = (unsigned char)s->channels;
    memcpy(caps, full, size < sizeof full ? size : sizeof full);
    return MMSYSERR_NOERROR;
}

uint32_t waveInOpen(void **handle, intptr_t device, const WAVEFORMATEX *format, void *callback, void *instance, uint32_t flags)
{
    (void)instance;
    if (device == -1)
        device = 0;
    if (device < 0 || device >= device_count())
        return MMSYSERR_BADDEVICEID;
    Source *s = &sources[device];
    if (!format || format->wFormatTag != WAVE_FORMAT_PCM || format->wBitsPerSample != 16
        || format->nChannels != s->channels || format->nSamplesPerSec != s->rate)
        return WAVERR_BADFORMAT;
    Device *d = calloc(1, sizeof *d);
    if (!d)
        return MMSYSERR_ERROR;
    d->source = s;
    d->window = (flags & CALLBACK_TYPEMASK) == CALLBACK_WINDOW ? callback : NULL;
    pthread_mutex_init(&d->lock, NULL);
    pthread_cond_init(&d->wake, NULL);
    *handle = d;
    return MMSYSERR_NOERROR;
}

uint32_t waveInPrepareHeader(Device *d, WAVEHDR *h, uint32_t size)
{
    (void)d; (void)size;
    h->dwFlags |= WHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

uint32_t waveInUnprepareHeader(Device *d, WAVEHDR *h, uint32_t size)
{
    (void)d; (void)size;
    if (h->dwFlags & WHDR_INQUEUE)
        return WAVERR_STILLPLAYING;
    h->dwFlags &= ~WHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

uint32_t waveInAddBuffer(Device *d, WAVEHDR *h, uint32_t size)
{
    (void)size;
    if (!(h->dwFlags & WHDR_PREPARED))
        return WAVERR_UNPREPARED;
    pthread_mutex_lock(&d->lock);
    h->dwFlags = (h->dwFlags & ~WHDR_DONE) | WHDR_INQUEUE;
    h->dwBytesRecorded = 0;
    h->lpNext = NULL;
    WAVEHDR **tail = &d->queue;
    while (*tail)
        tail = &(*tail)->lpNext;
    *tail = h;
    pthread_cond_signal(&d->wake);
    pthread_mutex_unlock(&d->lock);
    return MMSYSERR_NOERROR;
}

uint32_t waveInStart(Device *d)
{
    pthread_mutex_lock(&d->lock);
    if (!d->has_thread) {
        clock_gettime(CLOCK_MONOTONIC, &d->started);
        d->delivered = 0;
        d->running = 1;
        d->has_thread = pthread_create(&d->thread, NULL, capture, d) == 0;
    }
    pthread_mutex_unlock(&d->lock);
    return d->has_thread ? MMSYSERR_NOERROR : MMSYSERR_ERROR;
}

uint32_t waveInStop(Device *d)
{
    stop(d);
    return MMSYSERR_NOERROR;
}

/* Stops, and hands back every queued buffer as done. */
uint32_t waveInReset(Device *d)
{
    stop(d);
    pthread_mutex_lock(&d->lock);
    for (WAVEHDR *h = d->queue, *next; h; h = next) {
        next = h->lpNext;
        h->lpNext = NULL;
        h->dwFlags = (h->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
    }
    d->queue = NULL;
    d->position = 0;
    pthread_mutex_unlock(&d->lock);
    return MMSYSERR_NOERROR;
}

uint32_t waveInClose(Device *d)
{
    if (d->queue)
        return WAVERR_STILLPLAYING;
    stop(d);
    pthread_mutex_destroy(&d->lock);
    pthread_cond_destroy(&d->wake);
    free(d);
    return MMSYSERR_NOERROR;
}
