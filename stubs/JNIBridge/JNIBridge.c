/*
 * Stand-in for JNIBridge.dll and everything behind it: the Java VM, the JavaPOS controls
 * (jpos/<Device>), their device services and the devices. Built as libJNIBridge.so, which Mono
 * loads for [DllImport("JNIBridge.dll")]. It exports only the functions the C# in
 * ibmposserviceobjects calls, with the signatures given there.
 *
 * Objects: every Java object is a small positive handle (0 = null). Strings, int/byte arrays
 * and object arrays hold real data and copy both ways as JNI does. Other objects are "beans":
 * a Java class name and a name -> value property table read and written by GetProperty* and
 * SetProperty*. NewDeviceClass("jpos/<Device>") makes a device control with JavaPOS defaults;
 * its methods are dispatched by name (open/claim/release/close/checkHealth and the
 * add/remove...Listener calls follow JavaPOS; every other method needs the device open, claimed
 * and enabled, else a jpos.JposException with ErrorCode 101, 103 or 105 is left pending).
 * A pending exception is per thread, as in JNI; ExceptionOccurred returns it, its class (via
 * GetObjectClass) has the property "Name", the exception has "ErrorCode" and
 * "ErrorCodeExtended". Keylock and HardTotals (sharable) need no claim. Device effects: cash drawer
 * openDrawer/waitForDrawerClose (DrawerOpened, status 1/0), motion sensor waitForMotion (waits
 * for Motion true, else ErrorCode 112 after the timeout), hard totals files kept in memory per
 * logical name, retrieveStatistics answers a small XML, Scale readWeight answers ScaleLiveWeight,
 * the electronic journal's retrieveCurrentMarker/retrieveMarker answer the last addMarker, the
 * MSR's retrieveCardProperty answers the device property of that name,
 * a directIO given a com.ibm.jpos.services.FiscalInformation fills in its Country (CountryCode),
 * PowerInterrupted (false) and Version (DeviceServiceVersion),
 * keylock waitForKeylockChange waits until the input script sets KeyPosition (else E_TIMEOUT),
 * output methods (print*, display*, sound, cutPaper, ...) fire OutputCompleteEvent (OutputID + 1)
 * when AsyncMode is true. Other methods only log their call.
 *
 * Settings (environment variables):
 *   JNIBRIDGE_LOG    file to which every method call and property write is appended, one line
 *                    each, tab separated:  class  logical-name  member  arguments [! exception]
 *                    (delivered events are appended the same way, member "<Kind>Event").
 *   JNIBRIDGE_INPUT  folder of input scripts. When a device is enabled, <LogicalName>.txt from
 *                    there is played on its own thread, line by line, until the device is
 *                    disabled or closed (each enable starts it again from the top).
 *
 * Input script format: one command a line; blank lines and lines starting with # are ignored.
 * Values may use the escapes \n \r \t \\ \xHH.
 *   set <Property> <value>                 set a property of the device (e.g. set ScanData 4711)
 *   data <status>                          data event; waits until DataEventEnabled is true and
 *                                          FreezeEvents false, then clears DataEventEnabled
 *   status <status>                        status update event
 *   error <code> <extended> <locus> [<response>]  error event (response default: 11 for locus
 *                                          1 = output, else 12); the answer is logged
 *   directio <eventNumber> <data> [<text>] direct IO event
 *   outputcomplete <outputID>              output complete event
 *   sleep <milliseconds>                   pause
 *   wait <Property> <value>                pause until the property has that value
 *   throw <member> <javaClass> [<errorCode> [<extended>]]
 *                                          the next call of that method (or write of that
 *                                          property) raises this exception instead; a class other
 *                                          than jpos.JposException is a plain Java exception
 * Events are delivered in order on a per-device event thread, held while FreezeEvents is true;
 * the script goes on once its event has been delivered.
 */
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <errno.h>

typedef union { uint8_t z; uint16_t c; int32_t i; int64_t j; float f; double d; uintptr_t l; } jvalue;
typedef void (*int_cb)(int);
typedef void (*err_cb)(int, int, int, int *);
typedef void (*dio_cb)(int, int, const char *);

enum { K_STR, K_IARR, K_BARR, K_OARR, K_CLASS, K_BEAN };
enum { EV_DATA, EV_STATUS, EV_ERROR, EV_OUTPUT, EV_DIO, EV_KINDS };
static const char *ev_names[EV_KINDS] = { "Data", "StatusUpdate", "Error", "OutputComplete", "DirectIO" };

typedef struct prop { char *name, *val; int len; struct prop *next; } prop;
typedef struct ev { int kind, a, b, c; char *text; struct ev *next; } ev;
typedef struct thr { char *member, *cls; int code, ext; struct thr *next; } thr;

typedef struct obj {
	int kind, refs, pinned, len;
	char *cls;                 /* Java class name, dotted */
	char *s;                   /* string bytes (UTF-8, NUL terminated) */
	int32_t *ia; int8_t *ba; struct obj **oa;
	prop *props;
	void *cb[EV_KINDS];        /* listener: delegates given by Set*EventJNIDelegate */
	int device;                /* device control (jpos/<Device>) */
	char *lname;               /* logical name given to open */
	struct obj *lis[EV_KINDS]; /* registered listeners */
	ev *q; int enq, done, worker, sgen;
	thr *throws;
} obj;

typedef struct { char *name, *desc; } meth;
typedef struct htfile { char *lname, *name; int handle, size; uint8_t *data; struct htfile *next; } htfile;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv = PTHREAD_COND_INITIALIZER;
static obj **tab; static int ntab;
static meth *meths; static int nmeths;
static htfile *htfiles; static int htnext = 1;
static uintptr_t manager;
static __thread uintptr_t pending;

/* ---------- small helpers ---------- */
static char *sdup(const char *s) { return strdup(s ? s : ""); }
static char *dupn(const char *s, int n) { char *p = malloc(n + 1); memcpy(p, s, n); p[n] = 0; return p; }
static char *dotted(const char *s) { char *p = sdup(s), *q; for (q = p; *q; q++) if (*q == '/') *q = '.'; return p; }

typedef struct { char *p; size_t n, cap; } sb;
static void sb_add(sb *b, const char *fmt, ...)
{
	va_list ap; int k;
	for (;;) {
		va_start(ap, fmt); k = vsnprintf(b->p ? b->p + b->n : NULL, b->p ? b->cap - b->n : 0, fmt, ap); va_end(ap);
		if (b->p && b->n + k < b->cap) { b->n += k; return; }
		b->cap = (b->n + k + 1) * 2; b->p = realloc(b->p, b->cap);
	}
}
static void sb_text(sb *b, const char *s, int n)
{
	int i;
	for (i = 0; i < n; i++) {
		unsigned char c = s[i];
		if (c == '"' || c == '\\') sb_add(b, "\\%c", c);
		else if (c == '\n') sb_add(b, "\\n");
		else if (c < 32 || c == 127) sb_add(b, "\\x%02x", c);
		else sb_add(b, "%c", c);
	}
}

/* the type after p in a method descriptor ends where this returns */
static const char *next_type(const char *p)
{
	while (*p == '[') p++;
	if (*p == 'L') return strchr(p, ';') ? strchr(p, ';') + 1 : p + strlen(p);
	return *p ? p + 1 : p;
}
static obj *get(uintptr_t h) { return h && h <= (uintptr_t)ntab ? tab[h - 1] : NULL; }
static uintptr_t put(obj *o)
{
	int i;
	for (i = 0; i < ntab && tab[i]; i++) ;
	if (i == ntab) { ntab = ntab ? ntab * 2 : 64; tab = realloc(tab, ntab * sizeof *tab); memset(tab + i, 0, (ntab - i) * sizeof *tab); }
	tab[i] = o; o->refs++;
	return i + 1;
}
static obj *mk(int kind, const char *cls) { obj *o = calloc(1, sizeof *o); o->kind = kind; o->cls = dotted(cls); return o; }

static void unref(obj *o)
{
	int i;
	if (!o || --o->refs > 0) return;
	while (o->props) { prop *p = o->props; o->props = p->next; free(p->name); free(p->val); free(p); }
	while (o->q) { ev *e = o->q; o->q = e->next; free(e->text); free(e); }
	while (o->throws) { thr *t = o->throws; o->throws = t->next; free(t->member); free(t->cls); free(t); }
	for (i = 0; i < EV_KINDS; i++) unref(o->lis[i]);
	if (o->oa) for (i = 0; i < o->len; i++) unref(o->oa[i]);
	free(o->oa); free(o->ia); free(o->ba); free(o->s); free(o->cls); free(o->lname); free(o);
}
/* the answer a method leaves in element 0 of its String[] argument */
static void put_first(obj *a, const char *text)
{
	obj *s = mk(K_STR, "java/lang/String");
	s->s = sdup(text); s->len = strlen(s->s); s->refs = 1;
	if (a && a->len) { unref(a->oa[0]); a->oa[0] = s; } else unref(s);
}

/* ---------- properties ---------- */
static prop *pfind(obj *o, const char *name)
{
	prop *p;
	for (p = o->props; p; p = p->next) if (!strcmp(p->name, name)) return p;
	return NULL;
}
static void pset(obj *o, const char *name, const char *val, int len)
{
	prop *p = pfind(o, name);
	if (!p) { p = calloc(1, sizeof *p); p->name = sdup(name); p->next = o->props; o->props = p; }
	free(p->val); p->val = dupn(val, len); p->len = len;
	pthread_cond_broadcast(&cv);
}
static void psets(obj *o, const char *name, const char *val) { pset(o, name, val, strlen(val)); }
static void pseti(obj *o, const char *name, long long v) { char b[32]; snprintf(b, sizeof b, "%lld", v); psets(o, name, b); }
static const char *pget(obj *o, const char *name, int *len)
{
	prop *p;
	if (o && o->kind == K_CLASS && !strcmp(name, "Name")) { if (len) *len = strlen(o->cls); return o->cls; }
	p = o ? pfind(o, name) : NULL;
	if (len) *len = p ? p->len : 0;
	return p ? p->val : "";
}
static long long pint(obj *o, const char *name) { const char *v = pget(o, name, NULL); return !strcasecmp(v, "true") ? 1 : strtoll(v, NULL, 0); }

/* ---------- exceptions (pending per thread, as in JNI) ---------- */
static void raise_ex(const char *cls, int code, int ext, const char *msg)
{
	obj *e = mk(K_BEAN, cls);
	if (!strcmp(e->cls, "jpos.JposException")) { pseti(e, "ErrorCode", code); pseti(e, "ErrorCodeExtended", ext); }
	psets(e, "Message", msg);
	pending = put(e);
}
static void jpos_ex(int code, const char *msg) { raise_ex("jpos.JposException", code, 0, msg); }

/* ---------- log ---------- */
static void fmt_obj(sb *b, obj *o)
{
	int i;
	if (!o) { sb_add(b, "null"); return; }
	switch (o->kind) {
	case K_STR: sb_add(b, "\""); sb_text(b, o->s, o->len); sb_add(b, "\""); break;
	case K_IARR: sb_add(b, "["); for (i = 0; i < o->len; i++) sb_add(b, i ? ", %d" : "%d", o->ia[i]); sb_add(b, "]"); break;
	case K_BARR: sb_add(b, "b\""); sb_text(b, (char *)o->ba, o->len); sb_add(b, "\""); break;
	case K_OARR: sb_add(b, "["); for (i = 0; i < o->len; i++) { if (i) sb_add(b, ", "); fmt_obj(b, o->oa[i]); } sb_add(b, "]"); break;
	case K_CLASS: sb_add(b, "class %s", o->cls); break;
	default:
		sb_add(b, "%s", o->cls);
		if (pfind(o, "value")) { sb_add(b, "(\""); sb_text(b, pget(o, "value", NULL), strlen(pget(o, "value", NULL))); sb_add(b, "\")"); }
	}
}
static void logline(obj *o, const char *member, const char *args, const char *extra)
{
	const char *path = getenv("JNIBRIDGE_LOG");
	FILE *f;
	if (!path || !*path || !(f = fopen(path, "a"))) return;
	fprintf(f, "%s\t%s\t%s\t%s%s%s\n", o ? o->cls : "-", o && o->lname ? o->lname : "-", member, args ? args : "", extra ? "\t! " : "", extra ? extra : "");
	fclose(f);
}
static void log_pending(obj *o, const char *member, const char *args, uintptr_t before)
{
	obj *e = pending != before ? get(pending) : NULL;
	char x[200];
	if (e) snprintf(x, sizeof x, "%s %s", e->cls, pget(e, "ErrorCode", NULL));
	logline(o, member, args, e ? x : NULL);
}

/* ---------- events ---------- */
/* milliseconds left of ms counted from t0 */
static long left_of(const struct timespec *t0, long ms)
{
	struct timespec t1;
	clock_gettime(CLOCK_MONOTONIC, &t1);
	return ms - ((t1.tv_sec - t0->tv_sec) * 1000 + (t1.tv_nsec - t0->tv_nsec) / 1000000);
}
static void *worker_main(void *arg);
static int enqueue(obj *d, int kind, int a, int b, int c, const char *text)
{
	ev *e = calloc(1, sizeof *e), **pp;
	e->kind = kind; e->a = a; e->b = b; e->c = c; e->text = text ? sdup(text) : NULL;
	for (pp = &d->q; *pp; pp = &(*pp)->next) ;
	*pp = e;
	if (!d->worker) {
		pthread_t t;
		d->worker = 1; d->refs++;
		pthread_create(&t, NULL, worker_main, d); pthread_detach(t);
	}
	pthread_cond_broadcast(&cv);
	return ++d->enq;
}
static void drop_events(obj *d)
{
	while (d->q) { ev *e = d->q; d->q = e->next; free(e->text); free(e); }
	d->done = d->enq; d->sgen++;
	pthread_cond_broadcast(&cv);
}
static void timedwait(int ms)
{
	struct timespec ts;
	clock_gettime(CLOCK_REALTIME, &ts);
	ts.tv_sec += ms / 1000; ts.tv_nsec += (ms % 1000) * 1000000L;
	if (ts.tv_nsec >= 1000000000L) { ts.tv_sec++; ts.tv_nsec -= 1000000000L; }
	pthread_cond_timedwait(&cv, &mu, &ts);
}
static void *worker_main(void *arg)
{
	obj *d = arg;
	pthread_mutex_lock(&mu);
	while (d->q) {
		ev *e = d->q;
		obj *l = d->lis[e->kind];
		void *cb = l ? l->cb[e->kind] : NULL;
		int resp = e->c, locus = e->c;
		char args[300];
		if (pint(d, "FreezeEvents") || (e->kind == EV_DATA && !pint(d, "DataEventEnabled"))) { timedwait(200); continue; }
		d->q = e->next;
		if (e->kind == EV_DATA) psets(d, "DataEventEnabled", "false");
		if (e->kind == EV_ERROR) resp = e->text ? atoi(e->text) : (locus == 1 ? 11 : 12);
		pthread_mutex_unlock(&mu);
		if (cb) switch (e->kind) {
			case EV_ERROR: ((err_cb)cb)(e->a, e->b, e->c, &resp); break;
			case EV_DIO: ((dio_cb)cb)(e->a, e->b, e->text ? e->text : ""); break;
			default: ((int_cb)cb)(e->a);
		}
		pthread_mutex_lock(&mu);
		if (e->kind == EV_ERROR) snprintf(args, sizeof args, "%d, %d, %d -> %d", e->a, e->b, e->c, resp);
		else if (e->kind == EV_DIO) snprintf(args, sizeof args, "%d, %d, \"%.200s\"", e->a, e->b, e->text ? e->text : "");
		else snprintf(args, sizeof args, "%d", e->a);
		{ char m[40]; snprintf(m, sizeof m, "%sEvent%s", ev_names[e->kind], cb ? "" : " (no listener)"); logline(d, m, args, NULL); }
		free(e->text); free(e);
		if (d->done < d->enq) d->done++;
		pthread_cond_broadcast(&cv);
	}
	d->worker = 0;
	unref(d);
	pthread_mutex_unlock(&mu);
	return NULL;
}

/* ---------- input script ---------- */
static char *unescape(const char *s, int *len)
{
	char *r = malloc(strlen(s) + 1), *o = r;
	for (; *s; s++) {
		if (*s != '\\' || !s[1]) { *o++ = *s; continue; }
		s++;
		if (*s == 'n') *o++ = '\n'; else if (*s == 'r') *o++ = '\r'; else if (*s == 't') *o++ = '\t';
		else if (*s == 'x' && s[1] && s[2]) { char h[3] = { s[1], s[2], 0 }; *o++ = (char)strtol(h, NULL, 16); s += 2; }
		else *o++ = *s;
	}
	*len = o - r; *o = 0;
	return r;
}
static void *script_main(void *arg)
{
	obj *d = arg;
	char path[4096], line[4096];
	const char *dir = getenv("JNIBRIDGE_INPUT");
	FILE *f;
	int gen;
	pthread_mutex_lock(&mu);
	gen = d->sgen;
	snprintf(path, sizeof path, "%s/%s.txt", dir, d->lname ? d->lname : "");
	pthread_mutex_unlock(&mu);
	f = fopen(path, "r");
	while (f && fgets(line, sizeof line, f)) {
		char cmd[32] = "", name[256] = "";
		int a = 0, b = 0, c = 0, n = 0, len, ticket = 0;
		line[strcspn(line, "\r\n")] = 0;
		if (sscanf(line, " %31s%n", cmd, &n) < 1 || cmd[0] == '#') continue;
		pthread_mutex_lock(&mu);
		if (d->sgen != gen) { pthread_mutex_unlock(&mu); break; }
		if (!strcmp(cmd, "set") || !strcmp(cmd, "wait")) {
			char *v; int m = 0;
			sscanf(line + n, " %255s %n", name, &m);
			v = unescape(m ? line + n + m : "", &len);
			if (cmd[0] == 's') pset(d, name, v, len);
			else while (d->sgen == gen && strcasecmp(pget(d, name, NULL), v)) timedwait(200);
			free(v);
		} else if (!strcmp(cmd, "sleep")) {
			struct timespec t0;
			long ms = atol(line + n);
			clock_gettime(CLOCK_MONOTONIC, &t0);
			for (;;) {
				long left = left_of(&t0, ms);
				if (left <= 0 || d->sgen != gen) break;
				timedwait(left < 200 ? left : 200);
			}
		} else if (!strcmp(cmd, "throw")) {
			thr *t = calloc(1, sizeof *t);
			char cls[256] = "";
			sscanf(line + n, " %255s %255s %d %d", name, cls, &t->code, &t->ext);
			t->member = sdup(name); t->cls = sdup(cls);
			t->next = d->throws; d->throws = t;
		} else {
			int k = sscanf(line + n, " %d %d %d %n", &a, &b, &c, &len);
			if (!strcmp(cmd, "data")) ticket = enqueue(d, EV_DATA, a, 0, 0, NULL);
			else if (!strcmp(cmd, "status")) ticket = enqueue(d, EV_STATUS, a, 0, 0, NULL);
			else if (!strcmp(cmd, "outputcomplete")) ticket = enqueue(d, EV_OUTPUT, a, 0, 0, NULL);
			else if (!strcmp(cmd, "error")) {
				const char *r = k == 3 ? line + n + len : "";
				ticket = enqueue(d, EV_ERROR, a, b, c, *r ? r : NULL);
			} else if (!strcmp(cmd, "directio")) {
				char *t; int m = 0;
				sscanf(line + n, " %d %d %n", &a, &b, &m);
				t = unescape(m ? line + n + m : "", &len);
				ticket = enqueue(d, EV_DIO, a, b, 0, t);
				free(t);
			}
			while (ticket && d->sgen == gen && d->done < ticket) timedwait(200);
		}
		pthread_mutex_unlock(&mu);
	}
	if (f) fclose(f);
	pthread_mutex_lock(&mu);
	unref(d);
	pthread_mutex_unlock(&mu);
	return NULL;
}
static void start_script(obj *d)
{
	pthread_t t;
	d->sgen++;
	if (!getenv("JNIBRIDGE_INPUT")) return;
	d->refs++;
	pthread_create(&t, NULL, script_main, d); pthread_detach(t);
}

/* ---------- devices ---------- */
static void device_defaults(obj *d)
{
	const char *dev = d->cls + 5; /* after "jpos." */
	char b[200];
	static const char *zero[] = { "Claimed", "DeviceEnabled", "FreezeEvents", "DataEventEnabled", "AutoDisable",
		"AsyncMode", "DrawerOpened", NULL };
	const char **z;
	for (z = zero; *z; z++) psets(d, *z, "false");
	pseti(d, "State", 1); pseti(d, "DataCount", 0); pseti(d, "OutputID", 0);
	pseti(d, "PowerNotify", 0); pseti(d, "PowerState", 2000); pseti(d, "CapPowerReporting", 0);
	pseti(d, "DeviceControlVersion", 1014000); pseti(d, "DeviceServiceVersion", 1014000);
	psets(d, "CheckHealthText", "");
	snprintf(b, sizeof b, "JavaPOS %s control (stand-in)", dev); psets(d, "DeviceControlDescription", b);
	snprintf(b, sizeof b, "%s service (stand-in)", dev); psets(d, "DeviceServiceDescription", b);
	snprintf(b, sizeof b, "%s device (stand-in)", dev); psets(d, "PhysicalDeviceDescription", b);
	snprintf(b, sizeof b, "%s stand-in", dev); psets(d, "PhysicalDeviceName", b);
	if (!strcmp(dev, "CashDrawer")) psets(d, "CapStatus", "true");
	if (!strcmp(dev, "HardTotals")) {
		pseti(d, "TotalsSize", 65536); pseti(d, "FreeData", 65536); pseti(d, "NumberOfFiles", 0);
		psets(d, "CapTransactions", "true"); psets(d, "CapErrorDetection", "true");
	}
}

static htfile *ht_name(obj *d, const char *name)
{
	htfile *f;
	for (f = htfiles; f; f = f->next) if (!strcmp(f->lname, d->lname ? d->lname : "") && !strcmp(f->name, name)) return f;
	return NULL;
}
static htfile *ht_handle(obj *d, int h)
{
	htfile *f;
	for (f = htfiles; f; f = f->next) if (!strcmp(f->lname, d->lname ? d->lname : "") && f->handle == h) return f;
	jpos_ex(106, "no such totals file handle");
	return NULL;
}
static void ht_props(obj *d)
{
	htfile *f; int n = 0, used = 0;
	for (f = htfiles; f; f = f->next) if (!strcmp(f->lname, d->lname ? d->lname : "")) { n++; used += f->size; }
	pseti(d, "NumberOfFiles", n); pseti(d, "FreeData", pint(d, "TotalsSize") - used);
}
/* hard totals methods; a[] are the arguments as objects or ints (per descriptor) */
static int hard_totals(obj *d, const char *m, jvalue *v)
{
	htfile *f, **pp;
	obj *s;
	if (!strcmp(m, "create")) {
		s = get(v[0].l);
		if (ht_name(d, s ? s->s : "")) { jpos_ex(110, "file exists"); return 1; }
		if (v[2].i > pint(d, "FreeData")) { raise_ex("jpos.JposException", 114, 201, "no room"); return 1; }
		f = calloc(1, sizeof *f); f->lname = sdup(d->lname); f->name = sdup(s ? s->s : ""); f->handle = htnext++;
		f->size = v[2].i; f->data = calloc(1, f->size + 1); f->next = htfiles; htfiles = f;
		if ((s = get(v[1].l)) && s->len) s->ia[0] = f->handle;
	} else if (!strcmp(m, "find")) {
		s = get(v[0].l);
		if (!(f = ht_name(d, s ? s->s : ""))) { jpos_ex(109, "no such file"); return 1; }
		if ((s = get(v[1].l)) && s->len) s->ia[0] = f->handle;
		if ((s = get(v[2].l)) && s->len) s->ia[0] = f->size;
	} else if (!strcmp(m, "findByIndex")) {
		int i = 0;
		for (f = htfiles; f; f = f->next) if (!strcmp(f->lname, d->lname ? d->lname : "") && i++ == v[0].i) break;
		if (!f) { jpos_ex(106, "index out of range"); return 1; }
		if ((s = get(v[1].l)) && s->len) { obj *str = mk(K_STR, "java/lang/String"); str->s = sdup(f->name); str->len = strlen(f->name); str->refs = 1; unref(s->oa[0]); s->oa[0] = str; }
	} else if (!strcmp(m, "read") || !strcmp(m, "write")) {
		if (!(f = ht_handle(d, v[0].i))) return 1;
		s = get(v[1].l);
		if (!s || v[2].i < 0 || v[3].i < 0 || v[2].i + v[3].i > f->size || v[3].i > s->len) { jpos_ex(106, "out of range"); return 1; }
		if (m[0] == 'r') memcpy(s->ba, f->data + v[2].i, v[3].i); else memcpy(f->data + v[2].i, s->ba, v[3].i);
	} else if (!strcmp(m, "setAll")) {
		if (!(f = ht_handle(d, v[0].i))) return 1;
		memset(f->data, v[1].z, f->size);
	} else if (!strcmp(m, "rename")) {
		if (!(f = ht_handle(d, v[0].i))) return 1;
		s = get(v[1].l);
		if (ht_name(d, s ? s->s : "")) { jpos_ex(110, "file exists"); return 1; }
		free(f->name); f->name = sdup(s ? s->s : "");
	} else if (!strcmp(m, "delete")) {
		s = get(v[0].l);
		for (pp = &htfiles; *pp && *pp != ht_name(d, s ? s->s : ""); pp = &(*pp)->next) ;
		if (!*pp) { jpos_ex(109, "no such file"); return 1; }
		f = *pp; *pp = f->next; free(f->lname); free(f->name); free(f->data); free(f);
	} else if (strcmp(m, "claimFile") && strcmp(m, "releaseFile") && strcmp(m, "validateData") && strcmp(m, "recalculateValidationData")) {
		return 0;
	} else if (!ht_handle(d, v[0].i)) return 1;
	ht_props(d);
	return 1;
}

static int output_method(const char *m)
{
	static const char *pre[] = { "print", "display", "sound", "cutPaper", "markFeed", "drawRuledLine", "queryContent", NULL };
	const char **p;
	if (strstr(m, "Immediate")) return 0;
	for (p = pre; *p; p++) if (!strncmp(m, *p, strlen(*p))) return 1;
	return 0;
}

static int take_throw(obj *d, const char *member)
{
	thr **pp, *t;
	for (pp = &d->throws; *pp && strcmp((*pp)->member, member); pp = &(*pp)->next) ;
	if (!(t = *pp)) return 0;
	*pp = t->next;
	raise_ex(t->cls, t->code, t->ext, "raised by the input script");
	free(t->member); free(t->cls); free(t);
	return 1;
}

static void set_enabled(obj *d, int on)
{
	int was = pint(d, "DeviceEnabled");
	psets(d, "DeviceEnabled", on ? "true" : "false");
	if (on && !was) start_script(d);
	if (!on) d->sgen++;
}

static void device_call(obj *d, const char *m, const char *desc, jvalue *v)
{
	int state = pint(d, "State"), i, k, kind = -1;
	const char *p;
	if (take_throw(d, m)) return;
	for (k = 0; k < EV_KINDS; k++) {
		char n[64];
		snprintf(n, sizeof n, "%sListener", ev_names[k]);
		if ((!strncmp(m, "add", 3) || !strncmp(m, "remove", 6)) && strstr(m, n) && !strcmp(strstr(m, n), n)) kind = k;
	}
	if (kind >= 0) {
		unref(d->lis[kind]); d->lis[kind] = NULL;
		if (m[0] == 'a' && (d->lis[kind] = get(v[0].l))) d->lis[kind]->refs++;
		return;
	}
	if (!strcmp(m, "open")) {
		obj *s = get(v[0].l);
		if (state != 1) { jpos_ex(106, "already open"); return; }
		free(d->lname); d->lname = sdup(s ? s->s : "");
		pseti(d, "State", 2);
		return;
	}
	if (state == 1) { jpos_ex(101, "device is closed"); return; }
	if (!strcmp(m, "close")) {
		set_enabled(d, 0); psets(d, "Claimed", "false"); pseti(d, "State", 1);
		drop_events(d);
		return;
	}
	if (!strcmp(m, "claim")) { psets(d, "Claimed", "true"); return; }
	if (!strcmp(m, "release")) {
		if (!pint(d, "Claimed")) { jpos_ex(106, "device is not claimed"); return; }
		set_enabled(d, 0); psets(d, "Claimed", "false");
		return;
	}
	if (!pint(d, "Claimed") && strcmp(d->cls, "jpos.Keylock") && strcmp(d->cls, "jpos.HardTotals")) { jpos_ex(103, "device is not claimed"); return; }
	if (!pint(d, "DeviceEnabled")) { jpos_ex(105, "device is disabled"); return; }
	/* String[] out-parameters: never hand back null elements */
	for (p = desc + 1, i = 0; *p && *p != ')'; i++) {
		const char *t = p;
		p = next_type(p);
		if (!strncmp(t, "[Ljava/lang/String;", 19)) {
			obj *a = get(v[i].l);
			for (k = 0; a && k < a->len; k++) if (!a->oa[k]) { a->oa[k] = mk(K_STR, "java/lang/String"); a->oa[k]->s = sdup(""); a->oa[k]->refs = 1; }
		}
	}
	if (!strcmp(m, "checkHealth")) psets(d, "CheckHealthText", "Internal HCheck: Successful (stand-in)");
	else if (!strcmp(m, "openDrawer")) { psets(d, "DrawerOpened", "true"); enqueue(d, EV_STATUS, 1, 0, 0, NULL); }
	else if (!strcmp(m, "waitForDrawerClose")) {
		if (pint(d, "DrawerOpened")) { psets(d, "DrawerOpened", "false"); enqueue(d, EV_STATUS, 0, 0, 0, NULL); }
	} else if (!strcmp(m, "waitForKeylockChange")) {
		/* until KeyPosition is the one asked for (0: any change), else E_TIMEOUT (-1: no timeout) */
		long long from = pint(d, "KeyPosition"), at;
		long left;
		struct timespec t0;
		clock_gettime(CLOCK_MONOTONIC, &t0);
		while ((at = pint(d, "KeyPosition")) != v[0].i && (v[0].i || at == from)) {
			left = left_of(&t0, v[1].i);
			if (v[1].i != -1 && left <= 0) { jpos_ex(112, "timeout"); break; }
			timedwait(v[1].i == -1 || left > 200 ? 200 : left);
		}
	} else if (!strcmp(m, "waitForMotion")) {
		struct timespec t0;
		clock_gettime(CLOCK_MONOTONIC, &t0);
		while (!pint(d, "Motion")) {
			long left = left_of(&t0, v[0].i);
			if (v[0].i >= 0 && left <= 0) { jpos_ex(112, "no motion"); return; }
			timedwait(v[0].i < 0 || left > 200 ? 200 : left);
		}
	} else if (!strcmp(m, "retrieveStatistics")) {
		char x[600];
		snprintf(x, sizeof x, "<?xml version='1.0' ?><UPOSStat version=\"1.14.0\"><Equipment><UnifiedPOSVersion>1.14</UnifiedPOSVersion>"
			"<DeviceCategory UPOS=\"%s\"/><ManufacturerName>stand-in</ManufacturerName><ModelName>stand-in</ModelName>"
			"</Equipment><Parameter><Name>HoursPoweredCount</Name><Value>0</Value></Parameter></UPOSStat>", d->cls + 5);
		put_first(get(v[0].l), x);
	} else if (!strcmp(m, "addMarker")) {
		obj *s = get(v[0].l);
		psets(d, "Marker", s && s->s ? s->s : "");
	} else if (!strcmp(m, "retrieveCurrentMarker") || !strcmp(m, "retrieveMarker")) {
		put_first(get(v[m[8] == 'C' ? 1 : 3].l), pget(d, "Marker", NULL));
	} else if (!strcmp(m, "directIO") && !strcmp(desc, "(I[ILjava/lang/Object;)V") && get(v[2].l) && !strcmp(get(v[2].l)->cls, "com.ibm.jpos.services.FiscalInformation")) {
		pseti(get(v[2].l), "Country", pint(d, "CountryCode")); psets(get(v[2].l), "PowerInterrupted", "false");
		pseti(get(v[2].l), "Version", pint(d, "DeviceServiceVersion"));
	} else if (!strcmp(m, "retrieveCardProperty")) {
		obj *n = get(v[0].l);
		put_first(get(v[1].l), pget(d, n && n->s ? n->s : "", NULL));
	} else if (!strcmp(m, "readWeight")) {
		obj *a = get(v[0].l);
		if (a && a->len) a->ia[0] = pint(d, "ScaleLiveWeight");
	} else if (!strcmp(m, "directIO") && !strcmp(desc, "(I[ILjava/lang/Object;)V") && get(v[2].l) && strstr(get(v[2].l)->cls, ".PrintGetDirectIOFontInfo")) {
		obj *f = get(v[2].l);  /* printer font information: the service fills the answer object */
		psets(f, "ReceiptCharacterSet", "437, 850"); psets(f, "SlipCharacterSet", "437");
		pseti(f, "MatrixImpactCodePage", 1); psets(f, "MatrixUDThermalCodePage1", "\x01\x02"); pseti(f, "DBCSAddressVector1", 4096);
	} else if (!strcmp(d->cls, "jpos.HardTotals") && hard_totals(d, m, v)) {
		return;
	}
	if (output_method(m) && pint(d, "AsyncMode")) {
		int id = pint(d, "OutputID") + 1;
		pseti(d, "OutputID", id);
		enqueue(d, EV_OUTPUT, id, 0, 0, NULL);
	}
}

/* ---------- exports: exceptions and references ---------- */
uintptr_t ExceptionOccurred(void) { return pending; }
void ClearException(void) { pending = 0; }
void DeleteLocalReference(uintptr_t h)
{
	obj *o;
	pthread_mutex_lock(&mu);
	if ((o = get(h)) && !o->pinned) {
		tab[h - 1] = NULL;
		if (o->device) { o->sgen++; drop_events(o); }
		unref(o);
	}
	pthread_mutex_unlock(&mu);
}
void GetStackTrace(uintptr_t h, char *buf, int size)
{
	obj *o;
	if (!buf || size <= 0) return;
	pthread_mutex_lock(&mu);
	o = get(h);
	snprintf(buf, size, o ? "%s: %s\n\tat JNIBridge stand-in\n" : "", o ? o->cls : "", o ? pget(o, "Message", NULL) : "");
	pthread_mutex_unlock(&mu);
}

/* ---------- exports: classes, objects, methods ---------- */
static uintptr_t class_handle(const char *name)
{
	char *d = dotted(name);
	int i;
	uintptr_t h = 0;
	for (i = 0; i < ntab && !h; i++) if (tab[i] && tab[i]->kind == K_CLASS && !strcmp(tab[i]->cls, d)) h = i + 1;
	if (!h) { obj *c = mk(K_CLASS, d); c->pinned = 1; h = put(c); }
	free(d);
	return h;
}
uintptr_t FindClass(const char *name)
{
	uintptr_t h;
	pthread_mutex_lock(&mu); h = class_handle(name ? name : ""); pthread_mutex_unlock(&mu);
	return h;
}
uintptr_t GetObjectClass(uintptr_t h)
{
	obj *o; uintptr_t r = 0;
	pthread_mutex_lock(&mu);
	if ((o = get(h))) r = class_handle(o->kind == K_IARR ? "[I" : o->kind == K_BARR ? "[B" : o->kind == K_OARR ? "[Ljava.lang.Object;" : o->cls);
	else raise_ex("java.lang.NullPointerException", 0, 0, "null object");
	pthread_mutex_unlock(&mu);
	return r;
}
uintptr_t NewDeviceClass(const char *name)
{
	obj *o; uintptr_t h;
	pthread_mutex_lock(&mu);
	o = mk(K_BEAN, name);
	if (!strncmp(o->cls, "jpos.", 5) && !strchr(o->cls + 5, '.')) { o->device = 1; device_defaults(o); }
	h = put(o);
	pthread_mutex_unlock(&mu);
	return h;
}
static void fmt_args(sb *b, const char *desc, jvalue *v)
{
	const char *p;
	int i;
	if (!desc || *desc != '(') return;
	for (p = desc + 1, i = 0; *p && *p != ')'; i++) {
		const char *t = p;
		if (i) sb_add(b, ", ");
		p = next_type(p);
		if (!v) continue;
		switch (*t) {
		case 'Z': sb_add(b, v[i].z ? "true" : "false"); break;
		case 'B': sb_add(b, "%d", (int8_t)v[i].z); break;
		case 'C': case 'S': sb_add(b, "%d", v[i].c); break;
		case 'I': sb_add(b, "%d", v[i].i); break;
		case 'J': sb_add(b, "%lld", (long long)v[i].j); break;
		case 'F': sb_add(b, "%g", v[i].f); break;
		case 'D': sb_add(b, "%g", v[i].d); break;
		default: fmt_obj(b, get(v[i].l));
		}
	}
}
uintptr_t NewClassInstance(const char *name, const char *sig, jvalue *args)
{
	obj *o; uintptr_t h;
	sb b = { 0 };
	const char *p;
	int i;
	pthread_mutex_lock(&mu);
	o = mk(K_BEAN, name);
	for (p = sig ? sig + 1 : ")", i = 0; *p && *p != ')'; i++) {
		sb a = { 0 };
		char n[16], sub[256];
		const char *t = p;
		p = next_type(p);
		if (!strncmp(t, "Ljava/lang/String;", 18)) { obj *s = get(args[i].l); sb_add(&a, "%s", s ? s->s : ""); }
		else { snprintf(sub, sizeof sub, "(%.*s)V", (int)(p - t), t); fmt_args(&a, sub, args + i); }
		snprintf(n, sizeof n, "arg%d", i); psets(o, n, a.p ? a.p : "");
		sb_add(&b, i ? ",%s" : "%s", a.p ? a.p : "");
		free(a.p);
	}
	psets(o, "value", b.p ? b.p : "");
	free(b.p);
	h = put(o);
	pthread_mutex_unlock(&mu);
	return h;
}
static uintptr_t method_id(const char *name, const char *desc)
{
	int i;
	uintptr_t r;
	pthread_mutex_lock(&mu);
	for (i = 0; i < nmeths; i++) if (!strcmp(meths[i].name, name) && !strcmp(meths[i].desc, desc)) break;
	if (i == nmeths) { meths = realloc(meths, ++nmeths * sizeof *meths); meths[i].name = sdup(name); meths[i].desc = sdup(desc); }
	r = i + 1;
	pthread_mutex_unlock(&mu);
	return r;
}
uintptr_t GetMethodID(uintptr_t h, const char *name, const char *desc) { (void)h; return method_id(name ? name : "", desc ? desc : "()V"); }
uintptr_t GetStaticMethodID(const char *cls, const char *name, const char *desc) { (void)cls; return method_id(name ? name : "", desc ? desc : "()V"); }
uintptr_t CallStaticObjectMethod(const char *cls, uintptr_t mid, jvalue *args)
{
	uintptr_t r = 0;
	(void)args;
	pthread_mutex_lock(&mu);
	if (mid && mid <= (uintptr_t)nmeths && !strcmp(meths[mid - 1].name, "getManager") && cls && !strcmp(cls, "jpos/loader/JposServiceLoader")) {
		if (!manager) { obj *o = mk(K_BEAN, "jpos/loader/JposServiceManager"); o->pinned = 1; manager = put(o); }
		r = manager;
	} else raise_ex("java.lang.NoSuchMethodError", 0, 0, "unknown static method");
	pthread_mutex_unlock(&mu);
	return r;
}
void CallVoidMethod(uintptr_t h, uintptr_t mid, jvalue *args)
{
	obj *o;
	meth *m;
	sb b = { 0 };
	uintptr_t before = pending;
	jvalue none[16] = { { 0 } };
	if (!args) args = none;
	pthread_mutex_lock(&mu);
	o = get(h);
	m = mid && mid <= (uintptr_t)nmeths ? &meths[mid - 1] : NULL;
	if (!o || !m) raise_ex("java.lang.NullPointerException", 0, 0, "null object or method");
	else {
		fmt_args(&b, m->desc, args);
		if (o->device) device_call(o, m->name, m->desc, args);
		log_pending(o, m->name, b.p, before);
	}
	pthread_mutex_unlock(&mu);
	free(b.p);
}
uintptr_t CallToStringMethod(uintptr_t h)
{
	obj *o, *s;
	uintptr_t r = 0;
	pthread_mutex_lock(&mu);
	if (!(o = get(h))) raise_ex("java.lang.NullPointerException", 0, 0, "null object");
	else {
		s = mk(K_STR, "java/lang/String");
		if (o->kind == K_STR) { s->s = dupn(o->s, o->len); s->len = o->len; }
		else { s->s = sdup(pfind(o, "value") ? pget(o, "value", NULL) : o->cls); s->len = strlen(s->s); }
		r = put(s);
	}
	pthread_mutex_unlock(&mu);
	return r;
}
uintptr_t NewStringUTF(const char *text);
void CallVoidMethodStringArray(uintptr_t h, uintptr_t mid, jvalue *args, const char **strs, const int *pos, int last)
{
	int i;
	for (i = 0; i <= last; i++) args[pos[i]].l = NewStringUTF(strs[i]);
	CallVoidMethod(h, mid, args);
	for (i = 0; i <= last; i++) DeleteLocalReference(args[pos[i]].l);
}

/* ---------- exports: strings and arrays ---------- */
uintptr_t NewStringUTF(const char *text)
{
	obj *o; uintptr_t h;
	pthread_mutex_lock(&mu);
	o = mk(K_STR, "java/lang/String"); o->s = sdup(text); o->len = strlen(o->s);
	o->refs = text ? 0 : 1;
	h = text ? put(o) : 0;
	if (!text) unref(o);
	pthread_mutex_unlock(&mu);
	return h;
}
uintptr_t NewString(const uint16_t *bstr)
{
	sb b = { 0 };
	uint32_t n, i;
	uintptr_t h;
	if (!bstr) return 0;
	n = ((const uint32_t *)bstr)[-1] / 2;  /* BSTR: byte length stored before the characters */
	for (i = 0; i < n; i++) {
		uint32_t c = bstr[i];
		if (c >= 0xd800 && c < 0xdc00 && i + 1 < n) c = 0x10000 + ((c - 0xd800) << 10) + (bstr[++i] - 0xdc00);
		if (c < 0x80) sb_add(&b, "%c", (int)c);
		else if (c < 0x800) sb_add(&b, "%c%c", 0xc0 | (c >> 6), 0x80 | (c & 63));
		else if (c < 0x10000) sb_add(&b, "%c%c%c", 0xe0 | (c >> 12), 0x80 | ((c >> 6) & 63), 0x80 | (c & 63));
		else sb_add(&b, "%c%c%c%c", 0xf0 | (c >> 18), 0x80 | ((c >> 12) & 63), 0x80 | ((c >> 6) & 63), 0x80 | (c & 63));
	}
	h = NewStringUTF(b.p ? b.p : "");
	free(b.p);
	return h;
}
const char *GetStringUTFChars(uintptr_t h, int *isCopy)
{
	obj *o; char *r = NULL;
	pthread_mutex_lock(&mu);
	if ((o = get(h)) && o->kind == K_STR) r = dupn(o->s, o->len);
	pthread_mutex_unlock(&mu);
	if (isCopy) *isCopy = r ? 1 : 0;
	return r;
}
void ReleaseStringUTFChars(uintptr_t h, char *utf) { (void)h; free(utf); }

static uintptr_t new_array(int kind, int n, const char *cls)
{
	obj *o; uintptr_t h;
	if (n < 0) n = 0;
	pthread_mutex_lock(&mu);
	o = mk(kind, cls); o->len = n;
	if (kind == K_IARR) o->ia = calloc(n + 1, sizeof *o->ia);
	else if (kind == K_BARR) o->ba = calloc(n + 1, 1);
	else o->oa = calloc(n + 1, sizeof *o->oa);
	h = put(o);
	pthread_mutex_unlock(&mu);
	return h;
}
uintptr_t NewIntArray(int n) { return new_array(K_IARR, n, "[I"); }
uintptr_t NewByteArray(int n) { return new_array(K_BARR, n, "[B"); }
uintptr_t NewObjectArray(int n, uintptr_t cls, uintptr_t init)
{
	uintptr_t h = new_array(K_OARR, n, "[Ljava.lang.Object;");
	obj *o, *e;
	int i;
	pthread_mutex_lock(&mu);
	o = get(h); e = get(init);
	for (i = 0; e && i < o->len; i++) { o->oa[i] = e; e->refs++; }
	(void)cls;
	pthread_mutex_unlock(&mu);
	return h;
}
static obj *array_at(uintptr_t h, int kind, int start, int n)
{
	obj *o = get(h);
	if (!o || o->kind != kind) { raise_ex("java.lang.NullPointerException", 0, 0, "not an array"); return NULL; }
	if (start < 0 || n < 0 || start + n > o->len) { raise_ex("java.lang.ArrayIndexOutOfBoundsException", 0, 0, "array index out of range"); return NULL; }
	return o;
}
void SetObjectArrayElement(uintptr_t h, int i, uintptr_t e)
{
	obj *o, *x;
	pthread_mutex_lock(&mu);
	if ((o = array_at(h, K_OARR, i, 1))) { x = get(e); if (x) x->refs++; unref(o->oa[i]); o->oa[i] = x; }
	pthread_mutex_unlock(&mu);
}
uintptr_t GetObjectArrayElement(uintptr_t h, int i)
{
	obj *o; uintptr_t r = 0;
	pthread_mutex_lock(&mu);
	if ((o = array_at(h, K_OARR, i, 1)) && o->oa[i]) r = put(o->oa[i]);
	pthread_mutex_unlock(&mu);
	return r;
}
void SetIntArrayRegion(uintptr_t h, int start, int n, const int32_t *buf)
{
	obj *o;
	pthread_mutex_lock(&mu);
	if ((o = array_at(h, K_IARR, start, n)) && n) memcpy(o->ia + start, buf, n * sizeof *buf);
	pthread_mutex_unlock(&mu);
}
void SetByteArrayRegion(uintptr_t h, int start, int n, const int8_t *buf)
{
	obj *o;
	pthread_mutex_lock(&mu);
	if ((o = array_at(h, K_BARR, start, n)) && n) memcpy(o->ba + start, buf, n);
	pthread_mutex_unlock(&mu);
}
static void *get_elements(uintptr_t h, int kind, int *isCopy)
{
	obj *o; void *r = NULL;
	size_t sz;
	pthread_mutex_lock(&mu);
	if ((o = get(h)) && o->kind == kind) {
		sz = o->len * (kind == K_IARR ? 4 : 1);
		r = malloc(sz + 4);
		memcpy(r, kind == K_IARR ? (void *)o->ia : (void *)o->ba, sz);
	}
	pthread_mutex_unlock(&mu);
	if (isCopy) *isCopy = r ? 1 : 0;
	return r;
}
static void release_elements(uintptr_t h, void *elems, int mode, int kind)
{
	obj *o;
	if (!elems) return;
	pthread_mutex_lock(&mu);
	if (mode != 2 && (o = get(h)) && o->kind == kind)  /* 0: copy back and free, 1 (JNI_COMMIT): copy back, 2 (JNI_ABORT): free */
		memcpy(kind == K_IARR ? (void *)o->ia : (void *)o->ba, elems, o->len * (kind == K_IARR ? 4 : 1));
	pthread_mutex_unlock(&mu);
	if (mode != 1) free(elems);
}
void *GetIntArrayElements(uintptr_t h, int *isCopy) { return get_elements(h, K_IARR, isCopy); }
void *GetByteArrayElements(uintptr_t h, int *isCopy) { return get_elements(h, K_BARR, isCopy); }
void ReleaseIntArrayElements(uintptr_t h, void *e, int mode) { release_elements(h, e, mode, K_IARR); }
void ReleaseByteArrayElements(uintptr_t h, void *e, int mode) { release_elements(h, e, mode, K_BARR); }

/* ---------- exports: properties ---------- */
static obj *prop_obj(uintptr_t h)
{
	obj *o = get(h);
	if (!o) raise_ex("java.lang.NullPointerException", 0, 0, "null object");
	return o;
}
int GetPropertyBool(uintptr_t h, const char *name)
{
	int r;
	pthread_mutex_lock(&mu); r = pint(prop_obj(h), name) != 0; pthread_mutex_unlock(&mu);
	return r;
}
uint8_t GetPropertyByte(uintptr_t h, const char *name)
{
	uint8_t r;
	pthread_mutex_lock(&mu); r = (uint8_t)pint(prop_obj(h), name); pthread_mutex_unlock(&mu);
	return r;
}
int GetPropertyInt(uintptr_t h, const char *name)
{
	int r;
	pthread_mutex_lock(&mu); r = (int)pint(prop_obj(h), name); pthread_mutex_unlock(&mu);
	return r;
}
int64_t GetPropertyLong(uintptr_t h, const char *name)
{
	int64_t r;
	pthread_mutex_lock(&mu); r = pint(prop_obj(h), name); pthread_mutex_unlock(&mu);
	return r;
}
void GetPropertyString(uintptr_t h, const char *name, char *buf, int size)
{
	if (!buf || size <= 0) return;
	pthread_mutex_lock(&mu);
	snprintf(buf, size, "%s", pget(prop_obj(h), name, NULL));
	pthread_mutex_unlock(&mu);
}
/* byte array properties are the raw bytes of the value */
int GetPropertyByteArrayLen(uintptr_t h, const char *name)
{
	int n;
	pthread_mutex_lock(&mu); pget(prop_obj(h), name, &n); pthread_mutex_unlock(&mu);
	return n;
}
void GetPropertyByteArray(uintptr_t h, const char *name, uint8_t *buf, int size)
{
	int n;
	const char *v;
	pthread_mutex_lock(&mu);
	v = pget(prop_obj(h), name, &n);
	if (buf) memcpy(buf, v, n < size ? n : size);
	pthread_mutex_unlock(&mu);
}
/* int array properties are numbers separated by spaces or commas */
static int int_list(const char *v, int32_t *buf, int size)
{
	int n = 0;
	char *e;
	for (;;) {
		long x;
		while (*v == ' ' || *v == ',') v++;
		x = strtol(v, &e, 0);
		if (e == v) return n;
		if (buf && n < size) buf[n] = (int32_t)x;
		n++; v = e;
	}
}
int GetPropertyIntArrayLen(uintptr_t h, const char *name)
{
	int n;
	pthread_mutex_lock(&mu); n = int_list(pget(prop_obj(h), name, NULL), NULL, 0); pthread_mutex_unlock(&mu);
	return n;
}
void GetPropertyIntArray(uintptr_t h, const char *name, int32_t *buf, int size)
{
	pthread_mutex_lock(&mu); int_list(pget(prop_obj(h), name, NULL), buf, size); pthread_mutex_unlock(&mu);
}
static void set_prop(uintptr_t h, const char *name, const char *val)
{
	obj *o;
	uintptr_t before = pending;
	pthread_mutex_lock(&mu);
	if ((o = prop_obj(h))) {
		if (o->device && take_throw(o, name)) ;
		else if (o->device && pint(o, "State") == 1) jpos_ex(101, "device is closed");
		else if (o->device && !strcmp(name, "DeviceEnabled")) {
			if (!pint(o, "Claimed") && strcmp(o->cls, "jpos.Keylock") && strcmp(o->cls, "jpos.HardTotals")) jpos_ex(103, "device is not claimed");
			else set_enabled(o, !strcmp(val, "true"));
		} else psets(o, name, val);
		log_pending(o, name, val, before);
	}
	pthread_mutex_unlock(&mu);
}
void SetPropertyBool(uintptr_t h, const char *name, int v) { set_prop(h, name, v ? "true" : "false"); }
void SetPropertyInt(uintptr_t h, const char *name, int v) { char b[16]; snprintf(b, sizeof b, "%d", v); set_prop(h, name, b); }
void SetPropertyLong(uintptr_t h, const char *name, int64_t v) { char b[24]; snprintf(b, sizeof b, "%lld", (long long)v); set_prop(h, name, b); }
void SetPropertyString(uintptr_t h, const char *name, const char *v) { set_prop(h, name, v ? v : ""); }

/* ---------- exports: listener delegates ---------- */
static void set_cb(uintptr_t h, int kind, void *cb)
{
	obj *o;
	pthread_mutex_lock(&mu);
	if ((o = get(h))) o->cb[kind] = cb;
	pthread_mutex_unlock(&mu);
}
void SetDataEventJNIDelegate(uintptr_t h, void *cb) { set_cb(h, EV_DATA, cb); }
void SetStatusUpdateEventJNIDelegate(uintptr_t h, void *cb) { set_cb(h, EV_STATUS, cb); }
void SetErrorEventJNIDelegate(uintptr_t h, void *cb) { set_cb(h, EV_ERROR, cb); }
void SetOutputCompleteEventJNIDelegate(uintptr_t h, void *cb) { set_cb(h, EV_OUTPUT, cb); }
void SetDirectIOEventJNIDelegate(uintptr_t h, void *cb) { set_cb(h, EV_DIO, cb); }
