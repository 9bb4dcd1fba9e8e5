/*
 * Stand-in for the Windows system libraries gdi32.dll and user32.dll (the part that
 * EVDARIA.GDI's CGDIImport and MikroCAD's VideoUtility import), for Mono on Linux.
 * A plain stand-in: nothing is drawn. Creators, GetDC and SelectObject hand out distinct
 * non-zero handles, SelectObject returns the object of the same kind selected before, and
 * the DC modes (ROP2, text colour, background mode, stretch mode, arc direction) are kept
 * per DC. GetTextExtentExPoint measures a string from its length and the height of the
 * selected font. StretchDIBits and SetDIBitsToDevice return the scan lines given and, when
 * the environment variable WIN32_STANDIN_DUMP names a folder, write the bitmap they were
 * handed there as a numbered .bmp file; the line, shape, fill and BitBlt/StretchBlt calls
 * are then listed in calls.txt there, with their coordinates, the colours of the
 * selected pen and brush and the width of the pen.
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stddef.h>
#include <stdint.h>
#include <pthread.h>

enum { KIND_NONE, KIND_PEN, KIND_BRUSH, KIND_FONT, KIND_BITMAP, KIND_REGION, KIND_DC, KIND_COUNT };

#define HANDLE_BASE 0x10000
#define DEFAULT_FONT_HEIGHT 16

typedef struct { int kind; int value; int width; } gdi_object;

typedef struct {
    void *selected[KIND_COUNT];
    int rop2, text_color, bk_mode, stretch_mode, arc_direction, x, y;
} gdi_dc;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static gdi_object *g_objects;
static gdi_dc **g_dcs;
static int g_count, g_capacity, g_dump_number;

/* A handle is HANDLE_BASE + 8 * index + kind. */
static void *new_handle(int kind, int value)
{
    if (g_count == g_capacity) {
        g_capacity = g_capacity ? 2 * g_capacity : 256;
        g_objects = realloc(g_objects, g_capacity * sizeof(gdi_object));
        g_dcs = realloc(g_dcs, g_capacity * sizeof(gdi_dc *));
    }
    g_objects[g_count].kind = kind;
    g_objects[g_count].value = value;
    g_objects[g_count].width = 0;
    g_dcs[g_count] = NULL;
    return (void *)(uintptr_t)(HANDLE_BASE + 8 * g_count++ + kind);
}

static int index_of(void *h)
{
    uintptr_t v = (uintptr_t)h;
    if (v < HANDLE_BASE || (v - HANDLE_BASE) / 8 >= (uintptr_t)g_count) return -1;
    return (int)((v - HANDLE_BASE) / 8);
}

static int kind_of(void *h)
{
    int i = index_of(h);
    /* Handles made elsewhere (HBITMAP of System.Drawing) can only be bitmaps here. */
    return i < 0 ? KIND_BITMAP : g_objects[i].kind;
}

static void *create_object(int kind, int value)
{
    pthread_mutex_lock(&g_lock);
    void *h = new_handle(kind, value);
    pthread_mutex_unlock(&g_lock);
    return h;
}

static void *create_dc(void)
{
    pthread_mutex_lock(&g_lock);
    void *h = new_handle(KIND_DC, 0);
    gdi_dc *dc = calloc(1, sizeof(gdi_dc));
    int k;
    for (k = KIND_PEN; k <= KIND_REGION; k++)
        dc->selected[k] = new_handle(k, k == KIND_FONT ? DEFAULT_FONT_HEIGHT : k == KIND_BRUSH ? 0xffffff : 0);
    dc->rop2 = 13;          /* R2_COPYPEN */
    dc->bk_mode = 2;        /* OPAQUE */
    dc->stretch_mode = 1;   /* BLACKONWHITE */
    dc->arc_direction = 1;  /* AD_COUNTERCLOCKWISE */
    g_dcs[index_of(h)] = dc;
    pthread_mutex_unlock(&g_lock);
    return h;
}

static gdi_dc *dc_of(void *h)
{
    int i = index_of(h);
    return i < 0 ? NULL : g_dcs[i];
}

/* Sets *field to value and returns the value before; 0 for an unknown DC. */
static int swap_mode(void *hdc, size_t offset, int value)
{
    pthread_mutex_lock(&g_lock);
    gdi_dc *dc = dc_of(hdc);
    int old = 0;
    if (dc) {
        int *field = (int *)((char *)dc + offset);
        old = *field;
        *field = value;
    }
    pthread_mutex_unlock(&g_lock);
    return old;
}

static int get_mode(void *hdc, size_t offset)
{
    pthread_mutex_lock(&g_lock);
    gdi_dc *dc = dc_of(hdc);
    int value = dc ? *(int *)((char *)dc + offset) : 0;
    pthread_mutex_unlock(&g_lock);
    return value;
}

static void colour_text(char *text, int c)
{
    if (c < 0) strcpy(text, "none");
    else sprintf(text, "#%02x%02x%02x", c & 0xff, (c >> 8) & 0xff, (c >> 16) & 0xff);
}

static int colour_of(void *h)
{
    int i = index_of(h);
    return i < 0 ? -1 : g_objects[i].value;
}

/* Appends "<call> <args> pen=#rrggbb width=<n> brush=#rrggbb" to WIN32_STANDIN_DUMP/calls.txt. */
static void log_call(void *hdc, const char *format, ...)
{
    const char *folder = getenv("WIN32_STANDIN_DUMP");
    if (!folder || !*folder) return;
    char path[4096], pen[32] = "none", brush[16] = "none";
    pthread_mutex_lock(&g_lock);
    gdi_dc *dc = dc_of(hdc);
    if (dc) { colour_text(pen, colour_of(dc->selected[KIND_PEN])); colour_text(brush, colour_of(dc->selected[KIND_BRUSH])); }
    int i = dc ? index_of(dc->selected[KIND_PEN]) : -1;
    if (i >= 0 && g_objects[i].value >= 0) sprintf(pen + strlen(pen), " width=%d", g_objects[i].width);
    snprintf(path, sizeof path, "%s/calls.txt", folder);
    FILE *f = fopen(path, "a");
    if (f) {
        va_list args;
        va_start(args, format);
        vfprintf(f, format, args);
        va_end(args);
        fprintf(f, " pen=%s brush=%s\n", pen, brush);
        fclose(f);
    }
    pthread_mutex_unlock(&g_lock);
}

/* ---- device contexts and objects ---- */

void *GetDC(void *hwnd) { return create_dc(); }
void *CreateCompatibleDC(void *hdc) { return create_dc(); }
void *ReleaseDC(void *hwnd, void *hdc) { return (void *)1; }
int DeleteDC(void *hdc) { return 1; }
int DeleteObject(void *h) { return 1; }

void *SelectObject(void *hdc, void *hobj)
{
    void *old = NULL;
    pthread_mutex_lock(&g_lock);
    gdi_dc *dc = dc_of(hdc);
    int kind = kind_of(hobj);
    if (dc && hobj && kind > KIND_NONE && kind < KIND_DC) {
        old = dc->selected[kind];
        dc->selected[kind] = hobj;
    }
    pthread_mutex_unlock(&g_lock);
    return old;
}

/* Pens and brushes keep their colour (0x00BBGGRR), -1 for the null style; pens also their width. */
void *CreatePen(int style, int width, int color)
{
    pthread_mutex_lock(&g_lock);
    void *h = new_handle(KIND_PEN, style == 5 ? -1 : color);
    g_objects[index_of(h)].width = width;
    pthread_mutex_unlock(&g_lock);
    return h;
}
void *CreateBrushIndirect(const unsigned *logbrush) { return create_object(KIND_BRUSH, logbrush[0] == 1 ? -1 : (int)logbrush[1]); }
void *CreateRectRgn(int x1, int y1, int x2, int y2) { return create_object(KIND_REGION, 0); }

void *CreateFont(int height, int width, int escapement, int orientation, int weight, unsigned italic,
                 unsigned underline, unsigned strikeout, unsigned charset, unsigned outprecision,
                 unsigned clipprecision, unsigned quality, unsigned pitchandfamily, const char *face)
{
    if (height < 0) height = -height;
    return create_object(KIND_FONT, height ? height : DEFAULT_FONT_HEIGHT);
}

/* ---- modes kept per DC ---- */

int SetROP2(void *hdc, int mode) { return swap_mode(hdc, offsetof(gdi_dc, rop2), mode); }
int SetTextColor(void *hdc, int color) { return swap_mode(hdc, offsetof(gdi_dc, text_color), color); }
int GetTextColor(void *hdc) { return get_mode(hdc, offsetof(gdi_dc, text_color)); }
int SetBkMode(void *hdc, int mode) { return swap_mode(hdc, offsetof(gdi_dc, bk_mode), mode); }
int SetStretchBltMode(void *hdc, int mode) { return swap_mode(hdc, offsetof(gdi_dc, stretch_mode), mode); }
int GetStretchBltMode(void *hdc) { return get_mode(hdc, offsetof(gdi_dc, stretch_mode)); }
int SetArcDirection(void *hdc, int dir) { return swap_mode(hdc, offsetof(gdi_dc, arc_direction), dir); }
int GetArcDirection(void *hdc) { return get_mode(hdc, offsetof(gdi_dc, arc_direction)); }

int GetDeviceCaps(void *hdc, int index)
{
    switch (index) {
    case 8: return 1920;            /* HORZRES */
    case 10: return 1080;           /* VERTRES */
    case 88: case 90: return 96;    /* LOGPIXELSX, LOGPIXELSY */
    default: return 0;
    }
}

int SelectClipRgn(void *hdc, void *hrgn) { return 2; /* SIMPLEREGION */ }

/* ---- text ---- */

int GetTextExtentExPoint(void *hdc, const char *text, int length, int maxextent, int *fit, int *dx, int *size)
{
    pthread_mutex_lock(&g_lock);
    gdi_dc *dc = dc_of(hdc);
    int i = dc ? index_of(dc->selected[KIND_FONT]) : -1;
    int height = i >= 0 ? g_objects[i].value : DEFAULT_FONT_HEIGHT;
    pthread_mutex_unlock(&g_lock);
    if (!dc || length < 0) return 0;
    int width = (height + 1) / 2;
    if (fit) *fit = length;
    if (dx) for (i = 0; i < length; i++) dx[i] = (i + 1) * width;
    if (size) { size[0] = length * width; size[1] = height; }
    return 1;
}

int TextOut(void *hdc, int x, int y, const char *text, int length)
{
    char colour[16];
    colour_text(colour, GetTextColor(hdc));
    log_call(hdc, "TextOut %d %d %s color=%s", x, y, text ? text : "", colour);
    return 1;
}

/* ---- lines and shapes (nothing is drawn) ---- */

int MoveToEx(void *hdc, int x, int y, int *point)
{
    pthread_mutex_lock(&g_lock);
    gdi_dc *dc = dc_of(hdc);
    if (dc) {
        if (point) { point[0] = dc->x; point[1] = dc->y; }
        dc->x = x;
        dc->y = y;
    }
    pthread_mutex_unlock(&g_lock);
    return dc != NULL;
}

int LineTo(void *hdc, int x, int y)
{
    int x0 = 0, y0 = 0;
    pthread_mutex_lock(&g_lock);
    gdi_dc *dc = dc_of(hdc);
    if (dc) { x0 = dc->x; y0 = dc->y; dc->x = x; dc->y = y; }
    pthread_mutex_unlock(&g_lock);
    if (dc) log_call(hdc, "LineTo %d %d %d %d", x0, y0, x, y);
    return dc != NULL;
}

static int log_points(void *hdc, const char *name, const int *points, int count)
{
    char text[4096];
    int i, n = snprintf(text, sizeof text, "%s %d", name, count);
    for (i = 0; points && i < count && n < (int)sizeof text - 32; i++)
        n += snprintf(text + n, sizeof text - n, " %d %d", points[2 * i], points[2 * i + 1]);
    log_call(hdc, "%s", text);
    return count > 0;
}

int AngleArc(void *hdc, int x, int y, unsigned r, float start, float sweep)
{ log_call(hdc, "AngleArc %d %d %u %g %g", x, y, r, start, sweep); return 1; }
int Arc(void *hdc, int l, int t, int r, int b, int x1, int y1, int x2, int y2)
{ log_call(hdc, "Arc %d %d %d %d %d %d %d %d", l, t, r, b, x1, y1, x2, y2); return 1; }
int Chord(void *hdc, int l, int t, int r, int b, int x1, int y1, int x2, int y2)
{ log_call(hdc, "Chord %d %d %d %d %d %d %d %d", l, t, r, b, x1, y1, x2, y2); return 1; }
int Pie(void *hdc, int l, int t, int r, int b, int x1, int y1, int x2, int y2)
{ log_call(hdc, "Pie %d %d %d %d %d %d %d %d", l, t, r, b, x1, y1, x2, y2); return 1; }
int Ellipse(void *hdc, int l, int t, int r, int b) { log_call(hdc, "Ellipse %d %d %d %d", l, t, r, b); return 1; }
int Rectangle(void *hdc, int l, int t, int r, int b) { log_call(hdc, "Rectangle %d %d %d %d", l, t, r, b); return 1; }
int RoundRect(void *hdc, int l, int t, int r, int b, int w, int h)
{ log_call(hdc, "RoundRect %d %d %d %d %d %d", l, t, r, b, w, h); return 1; }
int Polyline(void *hdc, const int *points, int count) { return log_points(hdc, "Polyline", points, count); }
int Polygon(void *hdc, const int *points, int count) { return log_points(hdc, "Polygon", points, count); }

static int log_rect(void *hdc, const char *name, const int *rect, void *brush)
{
    char text[16];
    pthread_mutex_lock(&g_lock);
    colour_text(text, colour_of(brush));
    pthread_mutex_unlock(&g_lock);
    log_call(hdc, "%s %d %d %d %d with=%s", name, rect[0], rect[1], rect[2], rect[3], text);
    return 1;
}
int FillRect(void *hdc, const int *rect, void *brush) { return log_rect(hdc, "FillRect", rect, brush); }
int FrameRect(void *hdc, const int *rect, void *brush) { return log_rect(hdc, "FrameRect", rect, brush); }
int InvertRect(void *hdc, const int *rect)
{ log_call(hdc, "InvertRect %d %d %d %d", rect[0], rect[1], rect[2], rect[3]); return 1; }

int ExtFloodFill(void *hdc, int x, int y, int color, unsigned type)
{
    char text[16];
    colour_text(text, color);
    log_call(hdc, "ExtFloodFill %d %d color=%s type=%u", x, y, text, type);
    return 1;
}
int GetPixel(void *hdc, int x, int y) { return 0; /* black */ }

/* ---- bitmaps ---- */

int BitBlt(void *hdc, int x, int y, int w, int h, void *src, int xs, int ys, unsigned rop)
{ log_call(hdc, "BitBlt %d %d %d %d from %d %d rop=%06x", x, y, w, h, xs, ys, rop); return 1; }

int StretchBlt(void *hdc, int x, int y, int w, int h, void *src, int xs, int ys, int ws, int hs, unsigned rop)
{ log_call(hdc, "StretchBlt %d %d %d %d from %d %d %d %d rop=%06x", x, y, w, h, xs, ys, ws, hs, rop); return 1; }

static void put16(unsigned char *p, unsigned v) { p[0] = v & 0xff; p[1] = (v >> 8) & 0xff; }
static void put32(unsigned char *p, unsigned v) { put16(p, v & 0xffff); put16(p + 2, v >> 16); }
static unsigned get16(const unsigned char *p) { return p[0] | (p[1] << 8); }
static unsigned get32(const unsigned char *p) { return get16(p) | (get16(p + 2) << 16); }

/* Writes the DIB (info block with colour table, then lines bits) as WIN32_STANDIN_DUMP/NNNNN.bmp. */
static void dump_dib(const void *bits, const void *info, int lines)
{
    const char *folder = getenv("WIN32_STANDIN_DUMP");
    if (!folder || !*folder || !bits || !info) return;
    const unsigned char *bi = info;
    int width = (int)get32(bi + 4), bitcount = (int)get16(bi + 14);
    unsigned colors = get32(bi + 32);
    if (width <= 0 || lines <= 0 || bitcount <= 0) return;
    if (!colors && bitcount <= 8) colors = 1u << bitcount;
    unsigned stride = ((unsigned)width * bitcount + 31) / 32 * 4, size = stride * lines;
    unsigned offset = 14 + 40 + 4 * colors;

    char path[4096];
    pthread_mutex_lock(&g_lock);
    int number = ++g_dump_number;
    pthread_mutex_unlock(&g_lock);
    snprintf(path, sizeof path, "%s/%05d.bmp", folder, number);
    FILE *f = fopen(path, "wb");
    if (!f) return;
    unsigned char head[54];
    memset(head, 0, sizeof head);
    head[0] = 'B'; head[1] = 'M';
    put32(head + 2, offset + size);
    put32(head + 10, offset);
    memcpy(head + 14, bi, 40);
    put32(head + 14, 40);
    put32(head + 22, (unsigned)lines);
    put32(head + 34, size);
    put32(head + 46, colors);
    fwrite(head, 1, sizeof head, f);
    fwrite(bi + get32(bi), 4, colors, f);
    fwrite(bits, 1, size, f);
    fclose(f);
}

int StretchDIBits(void *hdc, int xd, int yd, int wd, int hd, int xs, int ys, int ws, int hs,
                  const void *bits, const void *info, unsigned usage, unsigned rop)
{
    if (!info) return 0;
    int height = (int)get32((const unsigned char *)info + 8);
    dump_dib(bits, info, height < 0 ? -height : height);
    return hs < 0 ? -hs : hs;
}

int SetDIBitsToDevice(void *hdc, int xd, int yd, int wd, int hd, int xs, int ys, unsigned start,
                      unsigned lines, const void *bits, const void *info, unsigned usage)
{
    if (!info) return 0;
    dump_dib(bits, info, (int)lines);
    return (int)lines;
}
