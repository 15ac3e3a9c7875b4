/* Stand-in for the native NI-FBUS wrapper PF_NifbDll.dll (the SWIG-wrapped C++ classes over the
 * National Instruments Fieldbus driver of an FF H1 interface card), built as libPF_NifbDll.so for
 * Mono. No card and no driver are here: the interfaces and the devices live on their links are
 * read from a plain text file, "nifbus" in the stand-in state folder ($WIN32_STANDIN_DIR, else
 * $HOME/.win32-standin), one entry a line, tab-separated:
 *   interface <name> <card id>                              an interface of the card
 *   device    <address> <PD tag> <device id> <flags>        a live device of the interface above
 * The driver counts as installed while the file exists. Only the calls that the node tag
 * listing makes are here. */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define NAME_LEN 128
#define LINE_LEN 512

typedef struct {
	unsigned address;
	char tag[NAME_LEN];
	char id[NAME_LEN];
	unsigned flags;
} ff_device;

typedef struct {
	char name[NAME_LEN];
	char id[NAME_LEN];
	unsigned ndev;
	ff_device *devs;
} ff_interface;

typedef struct {
	unsigned nintf;
	ff_interface *intf;
} ff_session;

typedef struct {
	unsigned num;
} ff_error;

typedef struct {
	unsigned rev;
	unsigned err;
} ff_devlist_status;

static void config_path(char *buf, size_t len)
{
	const char *dir = getenv("WIN32_STANDIN_DIR");
	if (dir != NULL && *dir != '\0') {
		snprintf(buf, len, "%s/nifbus", dir);
	} else {
		const char *home = getenv("HOME");
		snprintf(buf, len, "%s/.win32-standin/nifbus", home ? home : "/tmp");
	}
}

static char *dup_string(const char *s)
{
	/* Mono frees a returned string with free(). */
	return strdup(s ? s : "");
}

static int split(char *line, char **fields, int max)
{
	int n = 0;
	char *p = line;
	size_t l = strlen(line);
	while (l > 0 && (line[l - 1] == '\n' || line[l - 1] == '\r'))
		line[--l] = '\0';
	while (n < max) {
		fields[n++] = p;
		p = strchr(p, '\t');
		if (p == NULL)
			break;
		*p++ = '\0';
	}
	return n;
}

/* Reads the file; with only_intf set, only that interface's devices are kept (into *out_dev).
 * Returns 0, or errno when the file can't be read. */
static int read_config(ff_session *session, const char *only_intf, ff_interface *out_dev, unsigned *hash)
{
	char path[1024], line[LINE_LEN];
	char *f[5];
	FILE *file;
	int in_wanted = 0;
	config_path(path, sizeof path);
	file = fopen(path, "r");
	if (file == NULL)
		return errno ? errno : ENOENT;
	*hash = 5381;
	while (fgets(line, sizeof line, file) != NULL) {
		int n = split(line, f, 5);
		if (n >= 2 && strcmp(f[0], "interface") == 0) {
			in_wanted = only_intf != NULL && strcmp(f[1], only_intf) == 0;
			if (session != NULL) {
				ff_interface *i;
				session->intf = realloc(session->intf, (session->nintf + 1) * sizeof *session->intf);
				i = &session->intf[session->nintf++];
				memset(i, 0, sizeof *i);
				snprintf(i->name, sizeof i->name, "%s", f[1]);
				snprintf(i->id, sizeof i->id, "%s", n >= 3 ? f[2] : "");
			}
		} else if (n >= 3 && strcmp(f[0], "device") == 0 && in_wanted && out_dev != NULL) {
			ff_device *d;
			const char *c;
			out_dev->devs = realloc(out_dev->devs, (out_dev->ndev + 1) * sizeof *out_dev->devs);
			d = &out_dev->devs[out_dev->ndev++];
			d->address = (unsigned)strtoul(f[1], NULL, 0);
			snprintf(d->tag, sizeof d->tag, "%s", f[2]);
			snprintf(d->id, sizeof d->id, "%s", n >= 4 ? f[3] : "");
			d->flags = n >= 5 ? (unsigned)strtoul(f[4], NULL, 0) : 0;
			for (c = f[1]; *c; c++) *hash = *hash * 33 + (unsigned char)*c;
			for (c = f[2]; *c; c++) *hash = *hash * 33 + (unsigned char)*c;
			for (c = d->id; *c; c++) *hash = *hash * 33 + (unsigned char)*c;
			*hash = *hash * 33 + d->flags;
		}
	}
	fclose(file);
	return 0;
}

/* Nifb_SessionFactory */
int CSharp_Nifb_SessionFactory_DllAvailable(int session_type)
{
	char path[1024];
	FILE *file;
	(void)session_type;
	config_path(path, sizeof path);
	file = fopen(path, "r");
	if (file == NULL)
		return 0;
	fclose(file);
	return 1;
}

void *CSharp_Nifb_SessionFactory_Create(int session_type)
{
	unsigned hash;
	ff_session *session = calloc(1, sizeof *session);
	(void)session_type;
	if (read_config(session, NULL, NULL, &hash) != 0) {
		free(session);
		return NULL;
	}
	return session;
}

/* FFSession: owns its interfaces. */
unsigned CSharp_FFSession_getNumIntf(ff_session *session)
{
	return session ? session->nintf : 0;
}

ff_interface *CSharp_FFSession_getInterface(ff_session *session, unsigned index)
{
	return session && index < session->nintf ? &session->intf[index] : NULL;
}

void CSharp_delete_FFSession(ff_session *session)
{
	unsigned i;
	if (session == NULL)
		return;
	for (i = 0; i < session->nintf; i++)
		free(session->intf[i].devs);
	free(session->intf);
	free(session);
}

/* FFInterface */
void CSharp_FFInterface_open(ff_interface *intf)
{
	(void)intf;
}

char *CSharp_FFInterface_getInterfaceName(ff_interface *intf)
{
	return dup_string(intf ? intf->name : NULL);
}

char *CSharp_FFInterface_getDeviceId(ff_interface *intf)
{
	return dup_string(intf ? intf->id : NULL);
}

/* The live list is read anew; the revision number changes when the list does. */
ff_devlist_status *CSharp_FFInterface_updateDevices(ff_interface *intf)
{
	ff_devlist_status *status = calloc(1, sizeof *status);
	ff_interface fresh;
	unsigned hash = 0;
	memset(&fresh, 0, sizeof fresh);
	status->err = read_config(NULL, intf->name, &fresh, &hash);
	if (status->err == 0) {
		free(intf->devs);
		intf->devs = fresh.devs;
		intf->ndev = fresh.ndev;
		status->rev = hash ? hash : 1;
	}
	return status;
}

unsigned CSharp_FFInterface_getNumDevices(ff_interface *intf)
{
	return intf ? intf->ndev : 0;
}

ff_device *CSharp_FFInterface_getDevice(ff_interface *intf, unsigned index)
{
	ff_device *copy;
	if (intf == NULL || index >= intf->ndev)
		return NULL;
	copy = malloc(sizeof *copy);
	*copy = intf->devs[index];
	return copy;
}

/* FFDevListStatus */
unsigned CSharp_FFDevListStatus_getRevNum(ff_devlist_status *status)
{
	return status->rev;
}

ff_error *CSharp_FFDevListStatus_getError(ff_devlist_status *status)
{
	ff_error *error = malloc(sizeof *error);
	error->num = status->err;
	return error;
}

void CSharp_delete_FFDevListStatus(ff_devlist_status *status)
{
	free(status);
}

/* FFDevice */
unsigned CSharp_FFDevice_getAddress(ff_device *device)
{
	return device->address;
}

char *CSharp_FFDevice_getPdTag(ff_device *device)
{
	return dup_string(device->tag);
}

char *CSharp_FFDevice_getDeviceId(ff_device *device)
{
	return dup_string(device->id);
}

unsigned CSharp_FFDevice_getDeviceFlags(ff_device *device)
{
	return device->flags;
}

void CSharp_delete_FFDevice(ff_device *device)
{
	free(device);
}

/* FFError */
ff_error *CSharp_new_FFError(unsigned num)
{
	ff_error *error = malloc(sizeof *error);
	error->num = num;
	return error;
}

unsigned CSharp_FFError_getNum(ff_error *error)
{
	return error->num;
}

void CSharp_delete_FFError(ff_error *error)
{
	free(error);
}
