/* Plain stand-in for the native libraries the editor calls, for Mono on Linux. It is NOT the
 * controller maker's LadDLL (their ladder compiler and runtime) nor their OCAPI.dll. The
 * program's App.config maps LadDLL.dll "#NNN" ordinals, OCAPI.dll "#92", user32, shell32 and
 * coredll here with <dllmap>/<dllentry>. What it does:
 * - key handshake: GetPrivateKey hands out a fresh key and locks; only SetPrivateKey with
 *   ((k+7)*k+5)*k+1 (32-bit wrap) unlocks. While locked, SyntaxCheck reports PrivateKeyLocked (2),
 *   and Run and GenerateILCode fail.
 * - SyntaxCheck checks structure only: 40-byte rows up to the 00 FE end mark; no rows is
 *   EmptyLadder (7), anything else passes. The program's own C# checks run after it.
 * - GenerateILCode writes no IL: it dumps the rows as hex, one row a line, to <file>.il.
 * - Run/Stop clear a device memory that Get and Put read and write while running (bits -1/0).
 *   No rungs are executed.
 * - OCAPI #92 answers ReloadPLC as an accepting controller when the controller's disk, the
 *   folder $MLCEDIT_CNC_ROOT or else "CNC" beside this library (the exe's folder), exists.
 * - user32/shell32/coredll calls do nothing and return 0. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/stat.h>

#define ROW 40
#define NDEV 65536 /* operands are 16 bits */

static int key, unlocked;
static int err_count, err_line, err_type;
static int running;
static int ibit[NDEV], obit[NDEV], cbit[NDEV], sbit[NDEV], abit[NDEV], reg[NDEV];
static int tbit[NDEV], telapse[NDEV], tset[NDEV], kbit[NDEV], kcount[NDEV], kset[NDEV];

static int is_end(const unsigned char *p) { return p[0] == 0x00 && p[1] == 0xFE; }

/* LadDLL #104 */
int lad_GetPrivateKey(void)
{
	key = (int)(((unsigned)time(NULL) * 2654435761u) ^ (unsigned)getpid()) & 0x7fffffff;
	unlocked = 0;
	return key;
}

/* LadDLL #105 */
void lad_SetPrivateKey(int v)
{
	unsigned k = (unsigned)key;
	unlocked = (unsigned)v == ((k + 7) * k + 5) * k + 1;
}

/* LadDLL #121 */
int lad_SyntaxCheck(const unsigned char *data)
{
	err_count = 1; err_line = 1;
	if (!unlocked) { err_type = 2; return err_count; }
	if (is_end(data)) { err_type = 7; return err_count; }
	err_count = 0; err_line = 0; err_type = 0;
	return err_count;
}

int lad_GetErrorCount(void) { return err_count; }   /* #102 */
int lad_GetErrorLine(void) { return err_line; }     /* #100 */
int lad_GetSyntaxErrType(void) { return err_type; } /* #124 */

/* LadDLL #122: file is UTF-16 (Mono marshals CharSet.Unicode as 2-byte units) */
int lad_GenerateILCode(const unsigned short *file, const unsigned char *data)
{
	char path[4096];
	size_t n = 0;
	FILE *f;
	if (!unlocked)
		return 0;
	for (; *file && n < sizeof(path) - 8; file++) {
		unsigned c = *file;
		if (c >= 0xD800 && c < 0xDC00 && file[1] >= 0xDC00 && file[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++file - 0xDC00);
		if (c < 0x80) path[n++] = c;
		else if (c < 0x800) { path[n++] = 0xC0 | c >> 6; path[n++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { path[n++] = 0xE0 | c >> 12; path[n++] = 0x80 | (c >> 6 & 0x3F); path[n++] = 0x80 | (c & 0x3F); }
		else { path[n++] = 0xF0 | c >> 18; path[n++] = 0x80 | (c >> 12 & 0x3F); path[n++] = 0x80 | (c >> 6 & 0x3F); path[n++] = 0x80 | (c & 0x3F); }
	}
	strcpy(path + n, ".il");
	if (!(f = fopen(path, "w")))
		return 0;
	for (; !is_end(data); data += ROW)
		for (int i = 0; i < ROW; i++)
			fprintf(f, i < ROW - 1 ? "%02X " : "%02X\n", data[i]);
	return fclose(f) == 0;
}

static void clear(void)
{
	int *all[] = { ibit, obit, cbit, sbit, abit, reg, tbit, telapse, tset, kbit, kcount, kset };
	for (size_t i = 0; i < sizeof(all) / sizeof(all[0]); i++)
		memset(all[i], 0, sizeof(int) * NDEV);
}

/* LadDLL #120 */
int lad_Run(const unsigned char *data, int size)
{
	clear();
	running = unlocked;
	return running;
}

/* LadDLL #116 */
void lad_Stop(void)
{
	running = 0;
	clear();
}

static int get(const int *m, int no) { return running && no >= 0 && no < NDEV ? m[no] : 0; }
static void put(int *m, int no, int v) { if (running && no >= 0 && no < NDEV) m[no] = v; }

int lad_GetIBit(int no) { return get(ibit, no); }       /* #106 */
int lad_GetOBit(int no) { return get(obit, no); }       /* #107 */
int lad_GetCBit(int no) { return get(cbit, no); }       /* #108 */
int lad_GetSBit(int no) { return get(sbit, no); }       /* #109 */
int lad_GetABit(int no) { return get(abit, no); }       /* #110 */
int lad_GetTimerBit(int no) { return get(tbit, no); }   /* #111 */
int lad_GetCounterBit(int no) { return get(kbit, no); } /* #112 */
int lad_GetRegister(int no) { return get(reg, no); }    /* #113 */

/* LadDLL #114 */
int lad_GetTimerState(int no, int *elapse, int *setting)
{
	*elapse = get(telapse, no);
	*setting = get(tset, no);
	return get(tbit, no);
}

/* LadDLL #115 */
int lad_GetCounterState(int no, int *count, int *setting)
{
	*count = get(kcount, no);
	*setting = get(kset, no);
	return get(kbit, no);
}

void lad_PutIBit(int no, int v) { put(ibit, no, v); }     /* #117 */
void lad_PutSBit(int no, int v) { put(sbit, no, v); }     /* #118 */
void lad_PutRegister(int no, int v) { put(reg, no, v); }  /* #119 */
void lad_PutABit(int no, int v) { put(abit, no, v); }     /* #123 */

/* OCAPI #92: only ReloadPLC (1<<10 | 211) is answered */
int oc_MultiTCPKrnlAPI(void *link, int code, int *in, int in_size, int *out, int out_size)
{
	char path[4096];
	const char *root = getenv("MLCEDIT_CNC_ROOT");
	struct stat st;
	Dl_info info;
	if (code != 1235)
		return 0x57;
	if (!root || !*root) {
		if (!dladdr((void *)oc_MultiTCPKrnlAPI, &info) || !info.dli_fname)
			return -1;
		snprintf(path, sizeof(path), "%s", info.dli_fname);
		*(strrchr(path, '/') ? strrchr(path, '/') + 1 : path) = 0;
		strncat(path, "CNC", sizeof(path) - strlen(path) - 1);
		root = path;
	}
	if (stat(root, &st) != 0 || !S_ISDIR(st.st_mode))
		return -1;
	out[0] = 0; /* hr */
	out[1] = 0; /* nResult */
	return 0;
}

/* user32.dll (both SendMessage forms), shell32.dll, coredll.dll: no-ops */
long SendMessage(void) { return 0; }
int SHChangeNotify(void) { return 0; }
int SendMessageW(void) { return 0; }
int GetFocus(void) { return 0; }
