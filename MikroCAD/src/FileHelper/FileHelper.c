/* FileHelper: reads and writes the program's height map files (SUR, OMC, OBJ, STL) for Heightmap.cs.
 * Heights are int16 per pixel, row-major (physical height = raw * fz, in mm); the valid mask is one
 * byte per pixel, non-zero valid; the texture is 3 bytes per pixel, R G B. File names arrive as UTF-16.
 * Every function returns 0 on success. */
#define _GNU_SOURCE
#include <locale.h>
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Opens a file named in UTF-16, as UTF-8; Windows separators become '/'. */
static FILE *open16(const uint16_t *name, const char *mode)
{
    char path[4096];
    size_t n = 0;
    if (!name)
        return NULL;
    for (; *name && n + 5 < sizeof path; name++)
    {
        uint32_t c = *name;
        if (c >= 0xD800 && c < 0xDC00 && name[1] >= 0xDC00 && name[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++name - 0xDC00);
        if (c == '\\')
            c = '/';
        if (c < 0x80)
            path[n++] = (char)c;
        else
        {
            int k = c < 0x800 ? 1 : c < 0x10000 ? 2 : 3;
            path[n++] = (char)(((0xFF << (7 - k)) & 0xFF) | (c >> (6 * k)));
            while (k--)
                path[n++] = (char)(0x80 | ((c >> (6 * k)) & 0x3F));
        }
    }
    path[n] = 0;
    return fopen(path, mode);
}

static int finish(FILE *f, int result)
{
    if (ferror(f))
        result = 1;
    return fclose(f) ? 1 : result;
}

/* ---- SUR: the Digital Surf layout. Each layer is a 512-byte header and its points (16 bits) row by row.
 * Layer 1 holds the heights: points without measure hold the lowest measured value minus 2, flagged by
 * "special points". A texture follows as three more layers, red, green and blue. */

static void put(unsigned char *h, int at, const void *v, int size)
{
    memcpy(h + at, v, size); /* little-endian host, as the format */
}

static void sur_layer(FILE *f, const char *name, int layers, const short *data, const unsigned char *valid,
                      const unsigned char *channel, int w, int h, float fx, float fy, float fz)
{
    unsigned char hd[512] = { 0 };
    int i, n = w * h, zmin = 32767, zmax = -32768, v;
    short missing = 0, s16[4] = { 1, 2, 1, 16 }, nlayers = (short)layers;
    float f32[4] = { fx, fy, fz, 1 };
    for (i = 0; i < n; i++)
    {
        if (!channel && valid && !valid[i])
        {
            missing = 1;
            continue;
        }
        v = channel ? channel[3 * i] : data[i];
        zmin = v < zmin ? v : zmin;
        zmax = v > zmax ? v : zmax;
    }
    if (zmin > zmax)
        zmin = zmax = 0;
    memcpy(hd, "DIGITAL SURF", 12);
    put(hd, 14, &nlayers, 2);
    put(hd, 16, s16, 2);                     /* version */
    put(hd, 18, s16 + 1, 2);                 /* studiable type: surface */
    strncpy((char *)hd + 20, name, 30);
    put(hd, 86, &missing, 2);                /* special points */
    put(hd, 88, s16 + 2, 2);                 /* absolute */
    put(hd, 98, s16 + 3, 2);                 /* point size */
    put(hd, 100, &zmin, 4);
    put(hd, 104, &zmax, 4);
    put(hd, 108, &w, 4);
    put(hd, 112, &h, 4);
    put(hd, 116, &n, 4);
    put(hd, 120, f32, 12);                   /* X, Y, Z spacing */
    for (i = 0; i < 3; i++)
    {
        hd[132 + 16 * i] = "XYZ"[i];
        memcpy(hd + 180 + 16 * i, "mm", 2);  /* step units */
        memcpy(hd + 228 + 16 * i, "mm", 2);  /* length units */
        put(hd, 276 + 4 * i, f32 + 3, 4);    /* unit ratios */
    }
    fwrite(hd, 1, 512, f);
    for (i = 0; i < n; i++)
    {
        short p = (short)(channel ? channel[3 * i] : (valid && !valid[i]) ? zmin - 2 : data[i]);
        fwrite(&p, 2, 1, f);
    }
}

int SaveSurFile(const uint16_t *fname, short *heightdata, unsigned char *validfield, unsigned char *textureRGB,
                int width, int height, float fx, float fy, float fz)
{
    int c, layers = textureRGB ? 4 : 1;
    FILE *f;
    if (!heightdata || width <= 0 || height <= 0 || !(f = open16(fname, "wb")))
        return 1;
    sur_layer(f, "Heights", layers, heightdata, validfield, NULL, width, height, fx, fy, fz);
    for (c = 0; c < 3 && textureRGB; c++)
        sur_layer(f, c == 0 ? "Red" : c == 1 ? "Green" : "Blue", layers, NULL, NULL, textureRGB + c, width, height, fx, fy, fz);
    return finish(f, 0);
}

/* Reads a layer's header and moves past its comment and private zone; 0 when it is no SUR header. */
static int sur_header(FILE *f, unsigned char *hd)
{
    int16_t comment, private_size;
    if (fread(hd, 1, 512, f) != 512 || memcmp(hd, "DIGITAL SURF", 12))
        return 0;
    memcpy(&comment, hd + 334, 2);
    memcpy(&private_size, hd + 336, 2);
    return fseek(f, comment + private_size, SEEK_CUR) == 0;
}

static int32_t get32(const unsigned char *hd, int at)
{
    int32_t v;
    memcpy(&v, hd + at, 4);
    return v;
}

/* Reads a layer's next point, of 16 or 32 bits. */
static int sur_point(FILE *f, const unsigned char *hd, int32_t *v)
{
    int16_t s;
    if (hd[98] == 32)
        return fread(v, 4, 1, f) == 1;
    if (fread(&s, 2, 1, f) != 1)
        return 0;
    *v = s;
    return 1;
}

/* Millimetres per step unit ("mm", "µm" or "um", "nm", "m"). */
static float sur_unit(const unsigned char *u)
{
    if (u[0] == 'm')
        return u[1] == 'm' ? 1.0f : 1000.0f;
    return u[0] == 'n' ? 1e-6f : (u[0] == 'u' || u[0] == 0xB5 || u[0] == 0xC2) ? 1e-3f : 1.0f;
}

int SurFileSize(const uint16_t *fname, int *width, int *height)
{
    unsigned char hd[512];
    FILE *f = open16(fname, "rb");
    int ok;
    if (!f)
        return 1;
    ok = sur_header(f, hd);
    fclose(f);
    if (!ok)
        return 2;
    *width = get32(hd, 108);
    *height = get32(hd, 112);
    return 0;
}

int LoadSurFile(const uint16_t *fname, short *heightdata, unsigned char *validfield, unsigned char *textureRGB,
                int width, int height, float *fx, float *fy, float *fz)
{
    unsigned char hd[512];
    int i, c, n = width * height, layers;
    int32_t v, missing;
    float spacing[3];
    FILE *f = open16(fname, "rb");
    if (!f)
        return 1;
    if (!sur_header(f, hd) || get32(hd, 108) != width || get32(hd, 112) != height)
        return finish(f, 2);
    memcpy(spacing, hd + 120, 12);
    *fx = spacing[0] * sur_unit(hd + 180);
    *fy = spacing[1] * sur_unit(hd + 196);
    *fz = spacing[2] * sur_unit(hd + 212);
    missing = (hd[86] || hd[87]) ? get32(hd, 100) - 2 : INT32_MIN;
    layers = hd[14] | hd[15] << 8;
    for (i = 0; i < n; i++)
    {
        if (!sur_point(f, hd, &v))
            return finish(f, 2);
        heightdata[i] = (short)v;
        validfield[i] = v != missing;
    }
    /* The texture layers, where the file holds them. */
    for (c = 0; c < 3 && textureRGB && layers >= 4; c++)
    {
        if (!sur_header(f, hd) || get32(hd, 108) != width || get32(hd, 112) != height)
            return finish(f, 2);
        for (i = 0; i < n; i++)
        {
            if (!sur_point(f, hd, &v))
                return finish(f, 2);
            textureRGB[3 * i + c] = (unsigned char)(v < 0 ? 0 : v > 255 ? 255 : v);
        }
    }
    return finish(f, 0);
}

/* ---- OMC: a plain layout of the program's own: "OMC1", int32 width, int32 height, float fx, fy, fz,
 * int32 1 when a texture follows; then width*height int16 heights (points without measure hold the lowest
 * measured height minus 11, the gap by which ReadOMC's caller tells them); then width*height*3 bytes R G B
 * when there is a texture. */

typedef struct
{
    char magic[4];
    int32_t width, height;
    float fx, fy, fz;
    int32_t texture;
} OmcHeader;

int SaveOMCFile(const uint16_t *fname, short *heightdata, unsigned char *validfield, unsigned char *texture,
                int width, int height, float fx, float fy, float fz)
{
    OmcHeader hd = { { 'O', 'M', 'C', '1' }, width, height, fx, fy, fz, texture != NULL };
    int i, missing = 32767;
    FILE *f;
    if (!heightdata || width <= 0 || height <= 0 || width > 32767 || height > 32767 || !(f = open16(fname, "wb")))
        return 1;
    fwrite(&hd, sizeof hd, 1, f);
    for (i = 0; i < width * height; i++)
        if ((!validfield || validfield[i]) && heightdata[i] < missing)
            missing = heightdata[i];
    missing = missing - 11 < -32768 ? -32768 : missing - 11;
    for (i = 0; i < width * height; i++)
    {
        short p = (validfield && !validfield[i]) ? (short)missing : heightdata[i];
        fwrite(&p, 2, 1, f);
    }
    if (texture)
        fwrite(texture, 3, (size_t)width * height, f);
    return finish(f, 0);
}

/* Opens an OMC file at its heights; NULL (and sizes 0) when it is none or too short. */
static FILE *omc_open(const uint16_t *fname, OmcHeader *hd, short *width, short *height)
{
    FILE *f = open16(fname, "rb");
    long n, size = f ? (fseek(f, 0, SEEK_END), ftell(f)) : 0;
    *width = *height = 0;
    if (f && !fseek(f, 0, SEEK_SET) && fread(hd, sizeof *hd, 1, f) == 1 && !memcmp(hd->magic, "OMC1", 4)
        && hd->width > 0 && hd->height > 0 && hd->width <= 32767 && hd->height <= 32767)
    {
        n = (long)hd->width * hd->height;
        if (size >= (long)sizeof *hd + n * (hd->texture ? 5 : 2))
        {
            *width = (short)hd->width;
            *height = (short)hd->height;
            return f;
        }
    }
    if (f)
        fclose(f);
    return NULL;
}

/* Reads the heights into a buffer that CleanMemory frees. */
short *ReadOMC(const uint16_t *filename, short *sLineLength, short *sLineCount, float *fXScale, float *fYScale, float *fZScale)
{
    OmcHeader hd;
    FILE *f = omc_open(filename, &hd, sLineLength, sLineCount);
    size_t n = (size_t)*sLineLength * *sLineCount;
    short *data = f ? malloc(n * 2) : NULL;
    if (data && fread(data, 2, n, f) == n)
    {
        *fXScale = hd.fx;
        *fYScale = hd.fy;
        *fZScale = hd.fz;
    }
    else
    {
        free(data);
        data = NULL;
        *sLineLength = *sLineCount = 0;
    }
    if (f)
        fclose(f);
    return data;
}

/* Reads the texture into a buffer that CleanMemory frees; NULL when the file holds none. */
unsigned char *GetCamdataOMC(const uint16_t *filename, short *sLineLength, short *sLineCount)
{
    OmcHeader hd;
    FILE *f = omc_open(filename, &hd, sLineLength, sLineCount);
    size_t n = (size_t)*sLineLength * *sLineCount * 3;
    unsigned char *rgb = (f && hd.texture) ? malloc(n) : NULL;
    if (rgb && (fseek(f, (long)(sizeof hd + n / 3 * 2), SEEK_SET) || fread(rgb, 1, n, f) != n))
    {
        free(rgb);
        rgb = NULL;
    }
    if (f)
        fclose(f);
    return rgb;
}

void CleanMemory(void *ptr)
{
    free(ptr);
}

/* ---- OBJ and STL: two triangles per square of four valid pixels, vertex (col*fx, row*fy, raw*fz). */

typedef void (*Emit)(FILE *f, const int *index, const int p[3], float t[4][3]);

/* Hands every triangle (its pixels, normal and corners) to emit; returns the number of triangles. */
static long mesh(FILE *f, const int *index, const short *d, const unsigned char *v, int w, int h,
                 float fx, float fy, float fz, Emit emit)
{
    static const int corner[2][3] = { { 0, 1, 2 }, { 1, 3, 2 } };
    long count = 0;
    int x, y, t, k;
    for (y = 0; y + 1 < h; y++)
        for (x = 0; x + 1 < w; x++)
        {
            int i = y * w + x, q[4] = { i, i + 1, i + w, i + w + 1 };
            if (!(v[q[0]] && v[q[1]] && v[q[2]] && v[q[3]]))
                continue;
            for (t = 0; t < 2; t++, count++)
            {
                float m[4][3], a[3], b[3], len;
                int p[3];
                if (!emit)
                    continue;
                for (k = 0; k < 3; k++)
                {
                    p[k] = q[corner[t][k]];
                    m[k + 1][0] = (p[k] % w) * fx;
                    m[k + 1][1] = (p[k] / w) * fy;
                    m[k + 1][2] = d[p[k]] * fz;
                }
                for (k = 0; k < 3; k++)
                {
                    a[k] = m[2][k] - m[1][k];
                    b[k] = m[3][k] - m[1][k];
                }
                m[0][0] = a[1] * b[2] - a[2] * b[1];
                m[0][1] = a[2] * b[0] - a[0] * b[2];
                m[0][2] = a[0] * b[1] - a[1] * b[0];
                len = sqrtf(m[0][0] * m[0][0] + m[0][1] * m[0][1] + m[0][2] * m[0][2]);
                for (k = 0; k < 3 && len > 0; k++)
                    m[0][k] /= len;
                emit(f, index, p, m);
            }
        }
    return count;
}

static void obj_face(FILE *f, const int *index, const int p[3], float t[4][3])
{
    fprintf(f, "f %d %d %d\n", index[p[0]], index[p[1]], index[p[2]]);
}

int SaveOBJFile(const uint16_t *fname, short *heightdata, unsigned char *validfield, unsigned char *textureRGB,
                int width, int height, float fx, float fy, float fz)
{
    int i, n = width * height, count = 0, *index;
    locale_t numbers, old;
    FILE *f;
    if (!heightdata || !validfield || width <= 0 || height <= 0 || !(index = malloc(n * sizeof(int))))
        return 1;
    if (!(f = open16(fname, "w")))
    {
        free(index);
        return 1;
    }
    numbers = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0); /* '.' as decimal point, whatever the user's locale */
    old = uselocale(numbers);
    for (i = 0; i < n; i++)
    {
        if (!validfield[i])
            continue;
        index[i] = ++count;
        fprintf(f, "v %g %g %g", (i % width) * fx, (i / width) * fy, heightdata[i] * fz);
        if (textureRGB)
            fprintf(f, " %.4g %.4g %.4g", textureRGB[3 * i] / 255.0, textureRGB[3 * i + 1] / 255.0, textureRGB[3 * i + 2] / 255.0);
        fputc('\n', f);
    }
    mesh(f, index, heightdata, validfield, width, height, fx, fy, fz, obj_face);
    uselocale(old);
    freelocale(numbers);
    free(index);
    return finish(f, 0);
}

static void stl_ascii(FILE *f, const int *index, const int p[3], float t[4][3])
{
    fprintf(f, "facet normal %e %e %e\n outer loop\n", t[0][0], t[0][1], t[0][2]);
    for (int k = 1; k < 4; k++)
        fprintf(f, "  vertex %e %e %e\n", t[k][0], t[k][1], t[k][2]);
    fputs(" endloop\nendfacet\n", f);
}

static void stl_binary(FILE *f, const int *index, const int p[3], float t[4][3])
{
    static const uint16_t attributes = 0;
    fwrite(t, sizeof(float), 12, f);
    fwrite(&attributes, 2, 1, f);
}

static int save_stl(const uint16_t *fname, short *heightdata, unsigned char *validfield, int width, int height,
                    float fx, float fy, float fz, int binary)
{
    char title[80] = "heightmap";
    uint32_t count;
    locale_t numbers, old;
    FILE *f;
    if (!heightdata || !validfield || width <= 0 || height <= 0 || !(f = open16(fname, binary ? "wb" : "w")))
        return 1;
    numbers = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
    old = uselocale(numbers);
    if (binary)
    {
        count = (uint32_t)mesh(f, NULL, heightdata, validfield, width, height, fx, fy, fz, NULL);
        fwrite(title, 1, 80, f);
        fwrite(&count, 4, 1, f);
    }
    else
        fprintf(f, "solid %s\n", title);
    mesh(f, NULL, heightdata, validfield, width, height, fx, fy, fz, binary ? stl_binary : stl_ascii);
    if (!binary)
        fprintf(f, "endsolid %s\n", title);
    uselocale(old);
    freelocale(numbers);
    return finish(f, 0);
}

int SaveSTLFileAscii(const uint16_t *fname, short *heightdata, unsigned char *validfield, int width, int height,
                     float fx, float fy, float fz)
{
    return save_stl(fname, heightdata, validfield, width, height, fx, fy, fz, 0);
}

int SaveSTLFileBinary(const uint16_t *fname, short *heightdata, unsigned char *validfield, int width, int height,
                      float fx, float fy, float fz)
{
    return save_stl(fname, heightdata, validfield, width, height, fx, fy, fz, 1);
}
