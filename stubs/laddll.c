/* Plain stand-in for the native libraries the editor calls, for Mono on Linux. It is NOT the
 * controller maker's LadDLL (their ladder compiler and runtime) nor their OCAPI.dll. The
 * program's App.config maps LadDLL.dll "#NNN" ordinals, OCAPI.dll "#92", user32, shell32 and
 * coredll here with <dllmap>/<dllentry>. What it does:
 * - key handshake: GetPrivateKey hands out a fresh key and locks; only SetPrivateKey with
 *   ((k+7)*k+5)*k+1 (32-bit wrap) unlocks. While locked, SyntaxCheck reports PrivateKeyLocked (2),
 *   and Run and GenerateILCode fail.
 * - SyntaxCheck checks structure only: 40-byte rows up to the 00 FE end mark; no rows is
 *   EmptyLadder (7), a JMP or JSR whose label no LAB row holds is LinkLabelNotFound (4) at its
 *   row, anything else passes. The program's own C# checks run after it.
 * - GenerateILCode writes no IL: it dumps the rows as hex, one row a line, to <file>.il.
 * - Run starts a thread that scans a copy of the rows until Stop, about once a millisecond, on
 *   the device memory that Get and Put read and write (bits -1/0); Run and Stop clear it. A scan
 *   runs the rows from the top to the END row; a JSR runs its LAB row's rows up to the RTS row,
 *   and a JMP goes on at its LAB row. Power enters each row on the left and flows cell by cell;
 *   rows joined by a vertical link share (OR) the power at that column. Contacts, coils, timers
 *   (elapsed time in their base up to the setting), counters, compare, MOV and arithmetic and
 *   logic boxes do their work; boxes for the controller's own devices only pass power.
 * - OCAPI #92 answers ReloadPLC as an accepting controller when the controller's disk, the
 *   folder $MLCEDIT_CNC_ROOT or else "CNC" beside this library (the exe's folder), exists.
 * - user32/shell32/coredll calls do nothing and return 0. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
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
static long long tstart[NDEV], now, budget;
static unsigned char *prog, *was; /* the running rows; each cell's power in the last scan */
static int nrows;
static pthread_t scanner;
static pthread_mutex_t mem = PTHREAD_MUTEX_INITIALIZER;

/* What each opcode is; every kind from BOX on spans two columns. */
enum { NONE, LINK, CONTACT, COIL, BOX, TIMER, COUNTER, JUMP, DEVICE };
static const unsigned char kind[256] = {
	[1] = CONTACT, [3] = CONTACT, [9 ... 12] = CONTACT, [13] = LINK,
	[5] = COIL, [7] = COIL, [14] = COIL, [16] = COIL, [18] = COIL, [20] = COIL,
	[33] = BOX, [39] = BOX, [51] = BOX, [57] = BOX, [69] = BOX, [75] = BOX, [87] = BOX, [93] = BOX,
	[94] = BOX, [98] = BOX, [102] = BOX, [106] = BOX, [108] = BOX, [110] = BOX, [112] = BOX,
	[114] = BOX, [129] = BOX, [135] = BOX, [147] = BOX, [153] = BOX, [165] = BOX, [171] = BOX,
	[176] = BOX, [194 ... 197] = TIMER, [226 ... 228] = TIMER, [231] = TIMER,
	[198] = COUNTER, [199] = COUNTER, [201] = COUNTER, [224] = COUNTER, [225] = COUNTER,
	[229] = COUNTER, [230] = COUNTER, [233] = COUNTER, [234] = COUNTER, [202] = JUMP, [203] = JUMP,
	[184] = DEVICE, [185] = DEVICE, [187 ... 190] = DEVICE, [207] = DEVICE, [208] = DEVICE,
	[212] = DEVICE, [213] = DEVICE, [215 ... 223] = DEVICE, [235] = DEVICE, [236] = DEVICE,
	[240] = DEVICE, [241] = DEVICE, [253] = DEVICE,
};

static int is_end(const unsigned char *p) { return p[0] == 0x00 && p[1] == 0xFE; }
static int width(int op) { return kind[op] >= BOX ? 2 : 1; }
static int word(const unsigned char *c, int off) { return c[off] | c[off + 1] << 8; }

static int rows(const unsigned char *d, long size)
{
	int n = 0;
	while ((n + 1) * (long)ROW <= size && !is_end(d + n * ROW))
		n++;
	return n;
}

/* The LAB row (opcode 213 in column 0) holding the label of a JMP/JSR cell, or -1. */
static int label_row(const unsigned char *d, int n, const unsigned char *cell)
{
	for (int i = 0; i < n; i++)
		if (d[i * ROW + 1] == 213 && strncmp((const char *)d + i * ROW + 2, (const char *)cell + 2, 6) == 0)
			return i;
	return -1;
}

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
	int n = rows(data, 1L << 30);
	err_count = 1; err_line = 1;
	if (!unlocked) { err_type = 2; return err_count; }
	if (n == 0) { err_type = 7; return err_count; }
	for (int i = 0; i < n; i++)
		for (int c = 0; c < 9; c += width(data[i * ROW + c * 4 + 1]))
			if (kind[data[i * ROW + c * 4 + 1]] == JUMP && label_row(data, n, data + i * ROW + c * 4) < 0) {
				err_line = i + 1; err_type = 4; return err_count;
			}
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

/* A contact or coil operand: I 0-511, O 512-, C 1024-, S 1536-, A 2048-2559, R w.b 4096 + 32w + b. */
static int getbit(int v)
{
	int *m[] = { ibit, obit, cbit, sbit, abit };
	if (v >= 4096)
		return (unsigned)reg[(v - 4096) / 32] >> (v - 4096) % 32 & 1;
	return v < 2560 && m[v / 512][v % 512] != 0;
}

static void setbit(int v, int on)
{
	int *m[] = { ibit, obit, cbit, sbit, abit };
	if (v >= 4096)
		reg[(v - 4096) / 32] = on ? reg[(v - 4096) / 32] | 1u << (v - 4096) % 32 : reg[(v - 4096) / 32] & ~(1u << (v - 4096) % 32);
	else if (v < 2560)
		m[v / 512][v % 512] = on ? -1 : 0;
}

/* A register operand at off (2 or 4), through the register that it names when byte 6 marks it
 * '@' (2 for operand 1, 1 for operand 2). */
static int *regref(const unsigned char *c, int off)
{
	int v = word(c, off);
	return &reg[c[6] & (off == 2 ? 2 : 1) ? reg[v] & 0xFFFF : v];
}

/* A #constant operand, or with '@' the register it names; else a register's value. */
static int arg(const unsigned char *c, int off, int constant)
{
	if (!constant)
		return *regref(c, off);
	return c[6] & (off == 2 ? 2 : 1) ? reg[word(c, off)] : word(c, off);
}

/* Compare, MOV, arithmetic, logic and ROT boxes: operand 2 is the register written. Returns
 * whether power passes. */
static int box(const unsigned char *c, int op)
{
	int constant = op == 39 || op == 57 || op == 75 || op == 93 || op == 106 || op == 108 ||
		op == 110 || op == 112 || op == 135 || op == 153 || op == 171;
	int a = arg(c, 2, constant), *d = regref(c, 4), b = *d;
	switch (op) {
	case 33: case 39: *d = b + a; break;
	case 51: case 57: *d = b - a; break;
	case 69: case 75: *d = b * a; break;
	case 87: case 93: if (a) *d = b / a; break;
	case 94: case 106: return a > b;
	case 98: case 108: return a < b;
	case 102: case 110: return a == b;
	case 112: case 114: *d = a; break;
	case 129: case 135: *d = b & a; break;
	case 147: case 153: *d = b | a; break;
	case 165: case 171: *d = b ^ a; break;
	case 176: *d = (int)((unsigned)b << (a & 31) | (unsigned)b >> (-a & 31)); break;
	}
	return 1;
}

/* Timers 194-197 take a #preset, 231 and 226-228 a register; the base is .001, .01, .1 or 1 msec.
 * Powered, the elapsed time counts up to the setting, where the TM bit turns on; unpowered, reset. */
static int timer(const unsigned char *c, int op, int in, int rise)
{
	static const int base_us[] = { 1, 10, 100, 1000 };
	int no = word(c, 2), base = base_us[op < 200 ? op - 194 : op == 231 ? 0 : op - 225];
	long long e;
	tset[no] = op < 200 ? word(c, 4) : reg[word(c, 4)];
	if (rise)
		tstart[no] = now;
	e = in ? (now - tstart[no]) / base : 0;
	telapse[no] = e < tset[no] ? e : tset[no];
	tbit[no] = in && telapse[no] >= tset[no] ? -1 : 0;
	return tbit[no] != 0;
}

/* Counters count rising edges of their power against the setting (#preset for 198-225, register
 * for 229-234): UP and DOWN stop at the setting and 0, RING_UP and RING_DOWN wrap, REST clears
 * while powered. The CT bit is on from the setting up. */
static int counter(const unsigned char *c, int op, int in, int rise)
{
	int no = word(c, 2), set = arg(c, 4, op < 229), *n = &kcount[no];
	kset[no] = set;
	if (op == 201 ? in : rise)
		switch (op) {
		case 198: case 229: if (*n < set) ++*n; break;
		case 199: case 230: if (*n > 0) --*n; break;
		case 201: *n = 0; break;
		case 224: case 233: *n = *n < set ? *n + 1 : 0; break;
		case 225: case 234: *n = *n > 0 ? *n - 1 : set; break;
		}
	kbit[no] = *n >= set ? -1 : 0;
	return kbit[no] != 0;
}

static void run_rows(int row, int depth);

/* One cell with power in; returns the power at its right side. *last is its power in the last
 * scan, for the edge kinds; a powered JMP sets *jump to its LAB row. */
static int cell(const unsigned char *c, int in, unsigned char *last, int *jump, int depth)
{
	int op = c[1], v = word(c, 2), rise = in && !*last, fall = !in && *last;
	*last = in;
	switch (kind[op]) {
	case LINK: return in;
	case CONTACT:
		v = op == 9 || op == 10 ? tbit[v] != 0 : op == 11 || op == 12 ? kbit[v] != 0 : getbit(v);
		return in && (op == 3 || op == 10 || op == 12 ? !v : v);
	case COIL:
		/* normal, inverted, a scan's pulse on a rising (^) or falling (v) edge, set on a rising
		 * edge (L), cleared on a falling edge (UL) */
		if (op == 14 || op == 16) setbit(v, op == 14 ? in : !in);
		if (op == 5 || op == 7) setbit(v, op == 5 ? rise : fall);
		if ((op == 18 && rise) || (op == 20 && fall)) setbit(v, op == 18);
		return in;
	case BOX: return in && box(c, op);
	case TIMER: return timer(c, op, in, rise);
	case COUNTER: return counter(c, op, in, rise);
	case JUMP:
		if (in && (v = label_row(prog, nrows, c)) >= 0) {
			if (op == 202) *jump = v;
			else if (depth < 16) run_rows(v + 1, depth + 1);
		}
		return in;
	case DEVICE: return in;
	}
	return 0;
}

/* Rows first..last, joined by vertical links, column by column; returns the next row to run. */
static int rung(int first, int last, int depth)
{
	int n = last - first + 1, jump = last + 1;
	unsigned char p[n][11], up[n][11], w[n][11];
	memset(p, 0, sizeof(p));
	memset(up, 0, sizeof(up));
	memset(w, 0, sizeof(w));
	for (int i = 0; i < n; i++) {
		const unsigned char *r = prog + (first + i) * ROW;
		p[i][0] = 1;
		for (int c = 0; c < 10; c += width(r[c * 4 + 1]))
			if (c + width(r[c * 4 + 1]) <= 10) {
				w[i][c] = width(r[c * 4 + 1]);
				up[i][c] |= r[c * 4] & 4;           /* left-up */
				up[i][c + w[i][c]] |= r[c * 4] & 1; /* right-up */
			}
	}
	for (int b = 0; b <= 10; b++)
		for (int i = 0, j; i < n; i = j + 1) {
			int on = p[i][b];
			for (j = i; j + 1 < n && up[j + 1][b]; j++)
				on |= p[j + 1][b];
			for (int k = i; k <= j; k++) {
				p[k][b] = on;
				if (w[k][b])
					p[k][b + w[k][b]] = cell(prog + (first + k) * ROW + b * 4, on, was + (first + k) * 10 + b, &jump, depth);
			}
		}
	return jump;
}

/* From row to an END (207) or RTS (208) row in column 0, or the last row. */
static void run_rows(int row, int depth)
{
	while (row < nrows && prog[row * ROW + 1] != 207 && prog[row * ROW + 1] != 208 && budget-- > 0) {
		int last = row;
		while (last + 1 < nrows) {
			const unsigned char *r = prog + (last + 1) * ROW;
			int linked = 0;
			for (int c = 0; c < 10; c += width(r[c * 4 + 1]))
				linked |= r[c * 4] & 5;
			if (!linked)
				break;
			last++;
		}
		row = rung(row, last, depth);
	}
}

static void *scan(void *arg)
{
	struct timespec t, ms = { 0, 1000000 };
	pthread_mutex_lock(&mem);
	while (running) {
		clock_gettime(CLOCK_MONOTONIC, &t);
		now = t.tv_sec * 1000000LL + t.tv_nsec / 1000;
		budget = 100000; /* a JMP loop ends the scan, as a watchdog would */
		run_rows(0, 0);
		pthread_mutex_unlock(&mem);
		nanosleep(&ms, NULL);
		pthread_mutex_lock(&mem);
	}
	pthread_mutex_unlock(&mem);
	return arg;
}

/* LadDLL #116 */
void lad_Stop(void)
{
	if (running) {
		pthread_mutex_lock(&mem);
		running = 0;
		pthread_mutex_unlock(&mem);
		pthread_join(scanner, NULL);
	}
	clear();
	free(prog);
	free(was);
	prog = was = NULL;
}

/* LadDLL #120 */
int lad_Run(const unsigned char *data, int size)
{
	lad_Stop();
	if (!unlocked)
		return 0;
	nrows = rows(data, size);
	prog = malloc(nrows * ROW + 1);
	was = calloc(nrows * 10 + 1, 1);
	memcpy(prog, data, nrows * ROW);
	running = 1;
	if (pthread_create(&scanner, NULL, scan, NULL) != 0)
		running = 0;
	return running;
}

static int get(const int *m, int no)
{
	pthread_mutex_lock(&mem);
	int v = running && no >= 0 && no < NDEV ? m[no] : 0;
	pthread_mutex_unlock(&mem);
	return v;
}

static void put(int *m, int no, int v)
{
	pthread_mutex_lock(&mem);
	if (running && no >= 0 && no < NDEV) m[no] = v;
	pthread_mutex_unlock(&mem);
}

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
