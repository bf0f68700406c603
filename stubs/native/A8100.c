/*
 * 代替: 名刺スキャナのドライバ A8100.dll（Scanner.cs が呼ぶ IO_* 関数だけ）。
 * 実機の代わりに、環境変数 BCS_SCANNER_DIR のフォルダを給紙口とみなす。
 *   - フォルダがあればスキャナ接続中
 *   - フォルダに *.pgm（グレースケール P5）があれば紙がセットされている（名前順で最初のもの）
 *   - フォルダに calibration-needed があればキャリブレーションが必要
 * スキャンはその PGM の画素を返し、排紙（IO_FeedPage）でファイルを消す。
 */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MARKER "calibration-needed"

static unsigned char *g_pixels;  /* スキャン中の画像（上の行から） */
static long g_width, g_height, g_row;

static const char *folder(void)
{
    return getenv("BCS_SCANNER_DIR");
}

/* 待っている名刺ファイルのパス。無ければ 0 */
static int waiting_card(char *path, size_t size)
{
    const char *dir = folder();
    DIR *d;
    struct dirent *e;
    char best[256] = "";

    if (!dir || !(d = opendir(dir)))
        return 0;
    while ((e = readdir(d)) != NULL) {
        size_t n = strlen(e->d_name);
        if (n > 4 && strcmp(e->d_name + n - 4, ".pgm") == 0 && n < sizeof(best)
            && (best[0] == 0 || strcmp(e->d_name, best) < 0))
            strcpy(best, e->d_name);
    }
    closedir(d);
    if (best[0] == 0)
        return 0;
    snprintf(path, size, "%s/%s", dir, best);
    return 1;
}

/* PGM の数値ヘッダを 1 つ読む（# コメントは飛ばす） */
static long read_number(FILE *f)
{
    int c;
    long v = 0;

    while ((c = fgetc(f)) != EOF) {
        if (c == '#')
            while ((c = fgetc(f)) != EOF && c != '\n')
                ;
        else if (c >= '0' && c <= '9')
            break;
    }
    for (; c >= '0' && c <= '9'; c = fgetc(f))
        v = v * 10 + (c - '0');
    return v;
}

/* 待っている名刺を読み込む。load が 0 なら大きさだけ */
static int open_card(int load, long *w, long *h)
{
    char path[512];
    FILE *f;
    long maxval;
    int ok = 0;

    if (!waiting_card(path, sizeof(path)) || !(f = fopen(path, "rb")))
        return 0;
    if (fgetc(f) == 'P' && fgetc(f) == '5') {
        *w = read_number(f);
        *h = read_number(f);
        maxval = read_number(f);
        ok = *w > 0 && *h > 0 && maxval > 0 && maxval < 256;
        if (ok && load) {
            free(g_pixels);
            g_pixels = malloc(*w * *h);
            ok = g_pixels && fread(g_pixels, 1, *w * *h, f) == (size_t)(*w * *h);
            g_width = *w;
            g_height = *h;
            g_row = 0;
        }
    }
    fclose(f);
    return ok;
}

/* 待っている紙を排出する（ファイルを消す） */
static int feed_out(void)
{
    char path[512];

    if (!waiting_card(path, sizeof(path)))
        return 0;
    return unlink(path) == 0;
}

static int marker(char *path, size_t size)
{
    const char *dir = folder();

    if (!dir)
        return 0;
    snprintf(path, size, "%s/%s", dir, MARKER);
    return 1;
}

int IO_HasScanner(const char *model)
{
    const char *dir = folder();
    DIR *d;

    (void)model;
    if (!dir || !(d = opendir(dir)))
        return 0;
    closedir(d);
    return 1;
}

int IO_IsPaperOn(void)
{
    char path[512];

    return waiting_card(path, sizeof(path));
}

int IO_IsCalibrationNeeded(void)
{
    char path[512];

    return marker(path, sizeof(path)) && access(path, F_OK) == 0;
}

/* キャリブレーションシートを通して、必要の印を消す */
int IO_CalibrateScanner(int papersource)
{
    char path[512];

    (void)papersource;
    if (!IO_HasScanner(NULL) || !marker(path, sizeof(path)))
        return 0;
    unlink(path);
    feed_out();
    return 1;
}

/* クリーニングシートを通す */
int IO_Clean(void)
{
    if (!IO_HasScanner(NULL))
        return 0;
    feed_out();
    return 1;
}

void IO_FeedOn(void) {}
void IO_FeedOn_S(int step) { (void)step; }

int IO_StartScan(void)
{
    return IO_HasScanner(NULL) ? 1 : 0;
}

int IO_GetPageDimension(void *attribute, long *w, long *h)
{
    (void)attribute;
    return open_card(0, w, h);
}

int IO_StartScanPage(void *attribute, long *w, long *h)
{
    (void)attribute;
    return open_card(1, w, h);
}

/*
 * 次の line 行を buf に渡す（1 行は 4 バイト境界に詰める）。BcsImage.addLine はブロックを
 * ファイル末尾（画像の上端）から順に置き、ブロック内は先頭の行ほど下に来るので、
 * ブロック内の行は下から上の順に並べる。
 */
int IO_GetImageBlock(unsigned char *buf, short line, void *attribute, long w, long h)
{
    long stride = (g_width + 3) / 4 * 4, i;

    (void)attribute; (void)w; (void)h;
    if (!g_pixels || line <= 0 || g_row >= g_height)
        return 0;
    if (line > g_height - g_row)
        line = (short)(g_height - g_row);
    for (i = 0; i < line; i++) {
        memset(buf + i * stride, 0, stride);
        memcpy(buf + i * stride, g_pixels + (g_row + line - 1 - i) * g_width, g_width);
    }
    g_row += line;
    return line;
}

int IO_FeedPage(void)
{
    return feed_out();
}

void IO_EndScanPage(void)
{
    free(g_pixels);
    g_pixels = NULL;
}

void IO_EndScan(void) {}
