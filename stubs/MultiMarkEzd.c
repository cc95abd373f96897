/*
 * Stand-in for the marking-card library MultiMarkEzd: the cards are a device that cannot be had
 * here, so this library emulates them for LmcMulti. It is no rebuild of the maker's software; it
 * exports only the lmc1_* entry points that the program calls, plus DeleteObject for the exe's
 * dllmap of gdi32.dll. Everything lives in the folder that lmc1_Initial is given (the exe's):
 *
 *   MultiMarkEzd.ini   the emulated cards: a line CARDS=3,0 lists their serial numbers (0..7) in
 *                      library order; card index 0 is serial 3 here, card index 1 is serial 0.
 *   card<N>.in         the input word of card index N (decimal or 0x hex); edit it from a shell to
 *                      raise and drop the start input. A missing file reads 0.
 *   card<N>.out        the output word of card index N, written on every lmc1_WritePort.
 *   MultiMarkEzd.log   one line per mark, red light, device dialog and port write.
 *
 * Job files are plain UTF-8 text, one entity a line, tab separated:
 *   name <TAB> text <TAB> xmin <TAB> ymin <TAB> xmax <TAB> ymax
 * Empty lines and lines starting with # are skipped. lmc1_SaveEntLibToFile writes the same format.
 *
 * Strings cross as UTF-16 (CharSet.Unicode), bools as 4-byte ints. Build:
 *   gcc -shared -fPIC -O2 -o libMultiMarkEzd.so MultiMarkEzd.c -ldl -lpthread
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <time.h>
#include <dlfcn.h>
#include <pthread.h>

typedef uint16_t wch;

enum { ERR_SUCCESS = 0, ERR_NOFINDCFGFILE = 2, ERR_NODEVICE = 4, ERR_USERSTOP = 8,
       ERR_NOINITIAL = 11, ERR_READFILE = 12, ERR_SAVEFILE = 17, ERR_NOFINDENT = 18, ERR_PARAM = 20 };

#define MAXCARD 8
#define MAXENT 64
#define MARK_MS 200

typedef struct { char name[128]; char text[512]; double box[4]; } Entity;
typedef struct {
    int sn;
    Entity ent[MAXENT];
    int count;
    volatile int marking, stop;
    uint16_t out;
    double axis[2], axisParam[2][3], rotate[5];
} Card;

static Card cards[MAXCARD];
static int cardCount = -1;
static char baseDir[1024];
static pthread_mutex_t logLock = PTHREAD_MUTEX_INITIALIZER;

/* UTF-16 from the marshaller to UTF-8, with backslashes kept */
static void to_utf8(const wch *s, char *out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 4 < size; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
            s++;
        }
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | (c >> 6); out[n++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[n++] = 0xE0 | (c >> 12); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xF0 | (c >> 18); out[n++] = 0x80 | ((c >> 12) & 0x3F); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
}

/* UTF-8 to UTF-16 into the caller's buffer: the whole text, as the library does */
static void to_utf16(const char *s, wch *out)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t n = 0;
    while (*p) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = ((c & 7) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
        else if (c >= 0xE0) { c = ((c & 15) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0) { c = ((c & 31) << 6) | (p[0] & 0x3F); p += 1; }
        if (c >= 0x10000) { c -= 0x10000; out[n++] = 0xD800 + (c >> 10); out[n++] = 0xDC00 + (c & 0x3FF); }
        else out[n++] = (wch)c;
    }
    out[n] = 0;
}

/* a Windows path as the program builds it, made usable here */
static void path_of(const wch *s, char *out, size_t size)
{
    to_utf8(s, out, size);
    for (char *p = out; *p; p++) if (*p == '\\') *p = '/';
}

static void file_in_base(char *out, size_t size, const char *name)
{
    snprintf(out, size, "%s/%s", baseDir, name);
}

static void log_line(const char *fmt, const char *a, int card, const char *b)
{
    char path[1100];
    file_in_base(path, sizeof path, "MultiMarkEzd.log");
    pthread_mutex_lock(&logLock);
    FILE *f = fopen(path, "a");
    if (f) {
        time_t t = time(NULL);
        char stamp[32];
        strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&t));
        fprintf(f, "%s ", stamp);
        fprintf(f, fmt, a, card, b);
        fputc('\n', f);
        fclose(f);
    }
    pthread_mutex_unlock(&logLock);
}

static Card *card_at(int n)
{
    return (cardCount > 0 && n >= 0 && n < cardCount) ? &cards[n] : NULL;
}

static Entity *find_ent(Card *c, const wch *name)
{
    char key[128];
    to_utf8(name, key, sizeof key);
    for (int i = 0; i < c->count; i++)
        if (strcmp(c->ent[i].name, key) == 0) return &c->ent[i];
    return NULL;
}

static void texts_of(Card *c, char *out, size_t size)
{
    out[0] = 0;
    for (int i = 0; i < c->count; i++) {
        size_t n = strlen(out);
        snprintf(out + n, size - n, "%s%s=%s", i ? " " : "", c->ent[i].name, c->ent[i].text);
    }
}

int lmc1_Initial(const wch *path, int testMode, int handle)
{
    char line[256], file[1100];
    (void)testMode; (void)handle;
    path_of(path, baseDir, sizeof baseDir);
    size_t n = strlen(baseDir);
    while (n > 1 && baseDir[n - 1] == '/') baseDir[--n] = 0;
    file_in_base(file, sizeof file, "MultiMarkEzd.ini");
    FILE *f = fopen(file, "r");
    if (!f) return ERR_NOFINDCFGFILE;
    memset(cards, 0, sizeof cards);
    cardCount = 0;
    while (fgets(line, sizeof line, f)) {
        if (strncmp(line, "CARDS=", 6) != 0) continue;
        for (char *tok = strtok(line + 6, ", \r\n"); tok && cardCount < MAXCARD; tok = strtok(NULL, ", \r\n"))
            cards[cardCount++].sn = atoi(tok);
    }
    fclose(f);
    return cardCount > 0 ? ERR_SUCCESS : ERR_NODEVICE;
}

int lmc1_Close(void)
{
    cardCount = -1;
    return ERR_SUCCESS;
}

int lmc1_GetAllCardSN(int *sn)
{
    if (cardCount < 0) return ERR_NOINITIAL;
    for (int i = 0; i < cardCount; i++) sn[i] = cards[i].sn;
    return ERR_SUCCESS;
}

uint16_t lmc1_GetFuntionID(void)
{
    return 611;
}

int lmc1_LoadEzdFile(int n, const wch *name)
{
    char path[1100], line[1024];
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    path_of(name, path, sizeof path);
    FILE *f = fopen(path, "r");
    if (!f) return ERR_READFILE;
    c->count = 0;
    while (fgets(line, sizeof line, f) && c->count < MAXENT) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == 0 || line[0] == '#') continue;
        Entity *e = &c->ent[c->count];
        char *text = strchr(line, '\t');
        if (!text) continue;
        *text++ = 0;
        char *box = strchr(text, '\t');
        if (box) *box++ = 0;
        snprintf(e->name, sizeof e->name, "%s", line);
        snprintf(e->text, sizeof e->text, "%s", text);
        memset(e->box, 0, sizeof e->box);
        if (box) sscanf(box, "%lf\t%lf\t%lf\t%lf", &e->box[0], &e->box[1], &e->box[2], &e->box[3]);
        c->count++;
    }
    fclose(f);
    return ERR_SUCCESS;
}

int lmc1_SaveEntLibToFile(int n, const wch *name)
{
    char path[1100];
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    path_of(name, path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f) return ERR_SAVEFILE;
    for (int i = 0; i < c->count; i++) {
        Entity *e = &c->ent[i];
        fprintf(f, "%s\t%s\t%g\t%g\t%g\t%g\n", e->name, e->text, e->box[0], e->box[1], e->box[2], e->box[3]);
    }
    fclose(f);
    return ERR_SUCCESS;
}

int lmc1_GetEntityCount(int n)
{
    Card *c = card_at(n);
    return c ? c->count : 0;
}

int lmc1_GetEntityName(int n, int index, wch *name)
{
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    if (index < 0 || index >= c->count) return ERR_PARAM;
    to_utf16(c->ent[index].name, name);
    return ERR_SUCCESS;
}

int lmc1_GetTextByName(int n, const wch *name, wch *text)
{
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    Entity *e = find_ent(c, name);
    if (!e) return ERR_NOFINDENT;
    to_utf16(e->text, text);
    return ERR_SUCCESS;
}

int lmc1_ChangeTextByName(int n, const wch *name, const wch *text)
{
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    Entity *e = find_ent(c, name);
    if (!e) return ERR_NOFINDENT;
    to_utf8(text, e->text, sizeof e->text);
    return ERR_SUCCESS;
}

int lmc1_GetEntSize(int n, const wch *name, double *xmin, double *ymin, double *xmax, double *ymax, double *z)
{
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    Entity *e = find_ent(c, name);
    if (!e) return ERR_NOFINDENT;
    *xmin = e->box[0]; *ymin = e->box[1]; *xmax = e->box[2]; *ymax = e->box[3]; *z = 0;
    return ERR_SUCCESS;
}

int lmc1_MoveEnt(int n, const wch *name, double *dx, double *dy)
{
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    Entity *e = find_ent(c, name);
    if (!e) return ERR_NOFINDENT;
    e->box[0] += *dx; e->box[2] += *dx;
    e->box[1] += *dy; e->box[3] += *dy;
    return ERR_SUCCESS;
}

/* a mark takes MARK_MS; the call returns when it is done or stopped */
int lmc1_Mark(int n, int fly)
{
    char texts[4096];
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    c->stop = 0;
    c->marking = 1;
    for (int ms = 0; ms < MARK_MS && !c->stop; ms += 10) {
        struct timespec t = { 0, 10 * 1000000L };
        nanosleep(&t, NULL);
    }
    c->marking = 0;
    if (c->stop) {
        log_line("%scard %d stopped %s", "", n, "");
        return ERR_USERSTOP;
    }
    texts_of(c, texts, sizeof texts);
    char head[160];
    snprintf(head, sizeof head, "MARK%s offset %g,%g: ", fly ? " fly" : "", c->rotate[0], c->rotate[1]);
    log_line("%scard %d %s", head, n, texts);
    return ERR_SUCCESS;
}

int lmc1_IsMarkFinish(int n)
{
    Card *c = card_at(n);
    return c ? !c->marking : 1;
}

int lmc1_StopMark(int n)
{
    Card *c = card_at(n);
    if (!c) return 0;
    c->stop = 1;
    return 1;
}

int lmc1_RedLightMark(int n)
{
    char texts[4096];
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    /* tracing the outline once takes a while, as a mark does */
    struct timespec t = { 0, 100 * 1000000L };
    nanosleep(&t, NULL);
    texts_of(c, texts, sizeof texts);
    log_line("%scard %d %s", "RED ", n, texts);
    return ERR_SUCCESS;
}

int lmc1_SetDevCfg(int n)
{
    if (!card_at(n)) return ERR_NODEVICE;
    log_line("%scard %d %s", "DEVCFG ", n, "(no device dialog in the stand-in)");
    return ERR_SUCCESS;
}

int lmc1_ReadPort(int n, uint16_t *data)
{
    char name[32], path[1100], line[64];
    if (!card_at(n)) return ERR_NODEVICE;
    snprintf(name, sizeof name, "card%d.in", n);
    file_in_base(path, sizeof path, name);
    *data = 0;
    FILE *f = fopen(path, "r");
    if (f) {
        if (fgets(line, sizeof line, f)) *data = (uint16_t)strtol(line, NULL, 0);
        fclose(f);
    }
    return ERR_SUCCESS;
}

int lmc1_WritePort(int n, uint16_t data)
{
    char name[32], path[1100], word[32];
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    c->out = data;
    snprintf(name, sizeof name, "card%d.out", n);
    file_in_base(path, sizeof path, name);
    FILE *f = fopen(path, "w");
    if (f) { fprintf(f, "0x%04X\n", data); fclose(f); }
    snprintf(word, sizeof word, "0x%04X", data);
    log_line("%scard %d %s", "OUT ", n, word);
    return ERR_SUCCESS;
}

int lmc1_GetOutPort(int n, uint16_t *data)
{
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    *data = c->out;
    return ERR_SUCCESS;
}

int lmc1_Reset(int n, int axis1, int axis2)
{
    (void)axis1; (void)axis2;
    return card_at(n) ? ERR_SUCCESS : ERR_NODEVICE;
}

int lmc1_AxisMoveTo(int n, int axis, double pos)
{
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    if (axis < 0 || axis > 1) return ERR_PARAM;
    c->axis[axis] = pos;
    return ERR_SUCCESS;
}

int lmc1_AxisCorrectOrigin(int n, int axis)
{
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    if (axis < 0 || axis > 1) return ERR_PARAM;
    c->axis[axis] = 0;
    return ERR_SUCCESS;
}

double lmc1_GetAxisCoor(int n, int axis)
{
    Card *c = card_at(n);
    return (c && axis >= 0 && axis <= 1) ? c->axis[axis] : 0;
}

int lmc1_GetAxisCoorPulse(int n, int axis)
{
    return (int)(lmc1_GetAxisCoor(n, axis) * 1000);
}

int lmc1_SetAxisMoveParam(int n, int axis, double acc, double minSpeed, double maxSpeed)
{
    Card *c = card_at(n);
    if (!c) return ERR_NODEVICE;
    if (axis < 0 || axis > 1) return ERR_PARAM;
    c->axisParam[axis][0] = acc; c->axisParam[axis][1] = minSpeed; c->axisParam[axis][2] = maxSpeed;
    return ERR_SUCCESS;
}

void lmc1_SetRotateMoveParam(int n, double dx, double dy, double cx, double cy, double ang)
{
    Card *c = card_at(n);
    if (!c) return;
    c->rotate[0] = dx; c->rotate[1] = dy; c->rotate[2] = cx; c->rotate[3] = cy; c->rotate[4] = ang;
}

/* The preview: a libgdiplus bitmap of the asked size with each entity's box drawn in it. */
typedef int (*CreateBitmapFn)(int, int, int, int, void *, void **);
typedef int (*GraphicsFn)(void *, void **);
typedef int (*ClearFn)(void *, uint32_t);
typedef int (*PenFn)(uint32_t, float, int, void **);
typedef int (*RectFn)(void *, void *, float, float, float, float);
typedef int (*FreeFn)(void *);

static void *gdiplus(const char *fn)
{
    static void *lib;
    if (!lib) lib = dlopen("libgdiplus.so.0", RTLD_NOW);
    if (!lib) lib = dlopen("libgdiplus.so", RTLD_NOW);
    return lib ? dlsym(lib, fn) : NULL;
}

void *lmc1_GetPrevBitmap2(int n, int handle, int width, int height)
{
    void *bmp = NULL, *g = NULL, *pen = NULL;
    Card *c = card_at(n);
    CreateBitmapFn create = (CreateBitmapFn)gdiplus("GdipCreateBitmapFromScan0");
    (void)handle;
    if (!c || !create || width <= 0 || height <= 0) return NULL;
    if (create(width, height, 0, 0x26200A, NULL, &bmp) != 0) return NULL;
    ((GraphicsFn)gdiplus("GdipGetImageGraphicsContext"))(bmp, &g);
    ((ClearFn)gdiplus("GdipGraphicsClear"))(g, 0xFFFFFFFF);
    ((PenFn)gdiplus("GdipCreatePen1"))(0xFF0000FF, 1.0f, 0, &pen);
    double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
    for (int i = 0; i < c->count; i++) {
        double *b = c->ent[i].box;
        if (i == 0 || b[0] < x0) x0 = b[0];
        if (i == 0 || b[1] < y0) y0 = b[1];
        if (i == 0 || b[2] > x1) x1 = b[2];
        if (i == 0 || b[3] > y1) y1 = b[3];
    }
    double sx = (width - 10) / (x1 - x0 > 0 ? x1 - x0 : 1), sy = (height - 10) / (y1 - y0 > 0 ? y1 - y0 : 1);
    double s = sx < sy ? sx : sy;
    for (int i = 0; i < c->count; i++) {
        double *b = c->ent[i].box;
        /* y grows upwards on the card and downwards in the bitmap */
        ((RectFn)gdiplus("GdipDrawRectangle"))(g, pen, (float)(5 + (b[0] - x0) * s), (float)(5 + (y1 - b[3]) * s),
                                               (float)((b[2] - b[0]) * s), (float)((b[3] - b[1]) * s));
    }
    ((FreeFn)gdiplus("GdipDeletePen"))(pen);
    ((FreeFn)gdiplus("GdipDeleteGraphics"))(g);
    return bmp;
}

/* gdi32's DeleteObject, mapped here by the exe's .config: frees a preview bitmap */
int DeleteObject(void *obj)
{
    FreeFn dispose = (FreeFn)gdiplus("GdipDisposeImage");
    return obj && dispose && dispose(obj) == 0;
}
