/*
 * 代替: 名刺画像のトリミングライブラリ CropBitmap.dll。
 * BcsImage が書いた 8bit グレースケール BMP ファイル全体を受け取り、暗い背景から名刺の部分を
 * 見つけて、その部分だけの BMP に書き換える。名刺と背景を区別できなければ 0 以外を返す。
 */
#include <stdint.h>
#include <string.h>

#define MIN_CONTRAST 32

static uint32_t get32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

static void put32(unsigned char *p, uint32_t v)
{
    p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24;
}

/* 大津の方法で明暗のしきい値を求める */
static int threshold(const long *hist, long total)
{
    long sum = 0, sumBack = 0, back = 0, i;
    double best = -1;
    int t = 0;

    for (i = 0; i < 256; i++)
        sum += i * hist[i];
    for (i = 0; i < 256; i++) {
        double meanBack, meanFore, between;
        back += hist[i];
        sumBack += i * hist[i];
        if (back == 0 || back == total)
            continue;
        meanBack = (double)sumBack / back;
        meanFore = (double)(sum - sumBack) / (total - back);
        between = (double)back * (total - back) * (meanBack - meanFore) * (meanBack - meanFore);
        if (between > best) {
            best = between;
            t = (int)i;
        }
    }
    return t;
}

/* 明るい画素が最も多い行（列）の半分以上ある範囲を名刺とする */
static void span(const long *count, long n, long *first, long *last)
{
    long max = 0, i;

    for (i = 0; i < n; i++)
        if (count[i] > max)
            max = count[i];
    *first = -1;
    for (i = 0; i < n; i++)
        if (max > 0 && count[i] * 2 >= max) {
            if (*first < 0)
                *first = i;
            *last = i;
        }
}

int CropBitmap(unsigned char *bmp, int *size)
{
    uint32_t offset;
    long width, height, stride, x, y, x0, x1, y0, y1, newWidth, newStride;
    long hist[256] = {0}, rows[8192] = {0}, cols[8192] = {0};
    int lo = 255, hi = 0, t;

    if (*size < 54 || bmp[0] != 'B' || bmp[1] != 'M' || (bmp[28] | bmp[29] << 8) != 8)
        return 1;
    offset = get32(bmp + 10);
    width = (int32_t)get32(bmp + 18);
    height = (int32_t)get32(bmp + 22);
    stride = (width + 3) / 4 * 4;
    if (width <= 0 || height <= 0 || width > 8192 || height > 8192 || (long)offset + stride * height > *size)
        return 1;

    for (y = 0; y < height; y++)
        for (x = 0; x < width; x++) {
            int v = bmp[offset + y * stride + x];
            hist[v]++;
            if (v < lo) lo = v;
            if (v > hi) hi = v;
        }
    if (hi - lo < MIN_CONTRAST)
        return 2;

    t = threshold(hist, width * height);
    for (y = 0; y < height; y++)
        for (x = 0; x < width; x++)
            if (bmp[offset + y * stride + x] > t) {
                rows[y]++;
                cols[x]++;
            }
    span(rows, height, &y0, &y1);
    span(cols, width, &x0, &x1);
    if (y0 < 0 || x0 < 0)
        return 3;

    /* 行はファイル上で下から並ぶ。切り出した行を前へ詰める（移動先は常に移動元より前） */
    newWidth = x1 - x0 + 1;
    newStride = (newWidth + 3) / 4 * 4;
    for (y = 0; y <= y1 - y0; y++) {
        memmove(bmp + offset + y * newStride, bmp + offset + (y0 + y) * stride + x0, newWidth);
        memset(bmp + offset + y * newStride + newWidth, 0, newStride - newWidth);
    }
    put32(bmp + 18, (uint32_t)newWidth);
    put32(bmp + 22, (uint32_t)(y1 - y0 + 1));
    put32(bmp + 34, 0);
    *size = (int)(offset + newStride * (y1 - y0 + 1));
    put32(bmp + 2, (uint32_t)*size);
    return 0;
}
