/* Stand-in for the Windows system DLLs (Kernel32, Advapi32, User32) in the calls that the OPC
 * remote-access wizard makes, built as libWin32.so; Suite.dll.config maps the DLL names to it
 * for Mono. Its state lies in the same folder as the DcomPerm stand-in's ($WIN32_STANDIN_DIR,
 * else $HOME/.win32-standin):
 *   accounts           local accounts, "name:password" a line
 *   service-accounts   the log-on account of each service whose account was changed,
 *                      "service<TAB>account" a line (a service not listed runs as LocalSystem)
 *   shutdown-requests  each restart request; the machine is not restarted
 * Which services are installed is the service manager stand-in's business (stubs/ServiceManager);
 * here every service name can be opened. */
#include <dlfcn.h>
#include <errno.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include <stdint.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_SERVICE_ACCOUNT 1057
#define ERROR_MOD_NOT_FOUND 126
#define ERROR_LOGON_FAILURE 1326
#define TOKEN_MAGIC 0x544f4b4eu

struct token { unsigned magic; char user[256]; };

static void state_path(char *buf, size_t len, const char *file)
{
	const char *dir = getenv("WIN32_STANDIN_DIR");
	char fallback[256];
	if (dir == NULL || *dir == '\0') {
		const char *home = getenv("HOME");
		snprintf(fallback, sizeof fallback, "%s/.win32-standin", home ? home : "/tmp");
		dir = fallback;
	}
	mkdir(dir, 0700);
	snprintf(buf, len, "%s/%s", dir, file);
}

/* Kernel32 LoadLibrary: a "NAME.dll" that is not found as given is looked up as
 * "libNAME.so" in the same folder. */
void *LoadLibrary(const char *name)
{
	char mapped[1024];
	const char *base, *dot;
	void *handle;
	if (name == NULL) {
		errno = ERROR_MOD_NOT_FOUND;
		return NULL;
	}
	handle = dlopen(name, RTLD_NOW);
	if (handle != NULL)
		return handle;
	base = strrchr(name, '/');
	base = base ? base + 1 : name;
	dot = strrchr(base, '.');
	if (dot != NULL && strcasecmp(dot, ".dll") == 0) {
		snprintf(mapped, sizeof mapped, "%.*slib%.*s.so", (int)(base - name), name, (int)(dot - base), base);
		handle = dlopen(mapped, RTLD_NOW);
	}
	if (handle == NULL)
		errno = ERROR_MOD_NOT_FOUND;
	return handle;
}

int FreeLibrary(void *module)
{
	return module != NULL && dlclose(module) == 0;
}

/* Advapi32 LogonUser: the password must match the account's line in the accounts file. A
 * domain other than none, "." or this host's name is not known here. */
int LogonUser(const char *user, const char *domain, const char *password, int logonType, int logonProvider,
	void **token)
{
	char path[512], line[512], host[256];
	int ok = 0;
	FILE *f;
	*token = NULL;
	if (user != NULL && domain != NULL && strcmp(domain, ".") != 0
		&& (gethostname(host, sizeof host) != 0 || strcasecmp(host, domain) != 0)) {
		errno = ERROR_LOGON_FAILURE;
		return 0;
	}
	state_path(path, sizeof path, "accounts");
	f = user != NULL && password != NULL ? fopen(path, "r") : NULL;
	if (f != NULL) {
		while (!ok && fgets(line, sizeof line, f) != NULL) {
			char *colon = strchr(line, ':');
			line[strcspn(line, "\r\n")] = '\0';
			if (colon == NULL)
				continue;
			*colon = '\0';
			ok = strcasecmp(line, user) == 0 && strcmp(colon + 1, password) == 0;
		}
		fclose(f);
	}
	if (!ok) {
		errno = ERROR_LOGON_FAILURE;
		return 0;
	}
	struct token *t = calloc(1, sizeof *t);
	t->magic = TOKEN_MAGIC;
	snprintf(t->user, sizeof t->user, "%s", user);
	*token = t;
	return 1;
}

/* Kernel32 CloseHandle, for the tokens LogonUser hands out. */
int CloseHandle(void *handle)
{
	struct token *t = handle;
	if (t == NULL || t->magic != TOKEN_MAGIC) {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	t->magic = 0;
	free(t);
	return 1;
}

/* User32 ExitWindowsEx: records the request (flags, reason) instead of restarting. */
int ExitWindowsEx(unsigned flags, unsigned reason)
{
	char path[512];
	FILE *f;
	state_path(path, sizeof path, "shutdown-requests");
	f = fopen(path, "a");
	if (f == NULL) {
		errno = 5;
		return 0;
	}
	fprintf(f, "%ld flags=0x%08x reason=0x%08x\n", (long)time(NULL), flags, reason);
	fclose(f);
	return 1;
}

/* Advapi32 service configuration (wide-character calls). Handles are small numbers: 1 is the
 * service manager, the others index the opened service names. */
#define SCM_HANDLE 1u
#define MAX_SERVICES 64
#define SERVICE_NO_CHANGE 0xffffffffu
#define SERVICE_WIN32_OWN_PROCESS 0x10u
#define SERVICE_DEMAND_START 3u

static char *opened_services[MAX_SERVICES];

static void from_wide(char *out, size_t len, const uint16_t *in)
{
	size_t i = 0;
	while (in != NULL && *in != 0 && i + 1 < len)
		out[i++] = *in < 128 ? (char)*in++ : (in++, '?');
	out[i] = '\0';
}

static uint16_t *to_wide(uint16_t *out, const char *in)
{
	while (*in)
		*out++ = (unsigned char)*in++;
	*out++ = 0;
	return out;
}

static int account_exists(const char *account)
{
	char path[512], line[512], host[256];
	const char *name = account, *sep = strchr(account, '\\');
	int found = 0;
	FILE *f;
	if (sep != NULL) {
		size_t dlen = (size_t)(sep - account);
		if (!((dlen == 1 && account[0] == '.')
			|| (gethostname(host, sizeof host) == 0 && strlen(host) == dlen && strncasecmp(host, account, dlen) == 0)))
			return 0;
		name = sep + 1;
	}
	if (strcasecmp(name, "LocalSystem") == 0)
		return 1;
	state_path(path, sizeof path, "accounts");
	f = fopen(path, "r");
	if (f == NULL)
		return 0;
	while (!found && fgets(line, sizeof line, f) != NULL) {
		line[strcspn(line, ":\r\n")] = '\0';
		found = strcasecmp(line, name) == 0;
	}
	fclose(f);
	return found;
}

/* The account the service logs on as; LocalSystem when none was set. */
static void service_account(const char *service, char *out, size_t len)
{
	char path[512], line[512];
	FILE *f;
	snprintf(out, len, "LocalSystem");
	state_path(path, sizeof path, "service-accounts");
	f = fopen(path, "r");
	if (f == NULL)
		return;
	while (fgets(line, sizeof line, f) != NULL) {
		char *tab = strchr(line, '\t');
		line[strcspn(line, "\r\n")] = '\0';
		if (tab != NULL) {
			*tab = '\0';
			if (strcasecmp(line, service) == 0)
				snprintf(out, len, "%s", tab + 1);
		}
	}
	fclose(f);
}

static int set_service_account(const char *service, const char *account)
{
	char path[512], line[512], *lines[256];
	int count = 0, i;
	FILE *f;
	state_path(path, sizeof path, "service-accounts");
	f = fopen(path, "r");
	if (f != NULL) {
		while (count < 255 && fgets(line, sizeof line, f) != NULL) {
			size_t n = strlen(service);
			line[strcspn(line, "\r\n")] = '\0';
			if (!(strncasecmp(line, service, n) == 0 && line[n] == '\t'))
				lines[count++] = strdup(line);
		}
		fclose(f);
	}
	snprintf(line, sizeof line, "%s\t%s", service, account);
	lines[count++] = strdup(line);
	f = fopen(path, "w");
	for (i = 0; i < count; i++) {
		if (f != NULL)
			fprintf(f, "%s\n", lines[i]);
		free(lines[i]);
	}
	return f != NULL && fclose(f) == 0;
}

uintptr_t OpenSCManagerW(const uint16_t *machineName, const uint16_t *dbName, unsigned access)
{
	return SCM_HANDLE;
}

uintptr_t OpenServiceW(uintptr_t scm, const uint16_t *serviceName, unsigned access)
{
	char name[256];
	unsigned i;
	from_wide(name, sizeof name, serviceName);
	if (scm != SCM_HANDLE || name[0] == '\0') {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	for (i = 2; i < MAX_SERVICES; i++) {
		if (opened_services[i] == NULL) {
			opened_services[i] = strdup(name);
			return i;
		}
	}
	errno = ERROR_INVALID_HANDLE;
	return 0;
}

int CloseServiceHandle(uintptr_t handle)
{
	if (handle == SCM_HANDLE)
		return 1;
	if (handle < MAX_SERVICES && opened_services[handle] != NULL) {
		free(opened_services[handle]);
		opened_services[handle] = NULL;
		return 1;
	}
	errno = ERROR_INVALID_HANDLE;
	return 0;
}

struct query_service_config {
	uint32_t dwServiceType, dwStartType, dwErrorControl;
	uint16_t *lpBinaryPathName, *lpLoadOrderGroup;
	uint32_t dwTagID;
	uint16_t *lpDependencies, *lpServiceStartName, *lpDisplayName;
};

int QueryServiceConfigW(uintptr_t handle, void *buffer, int size, unsigned *needed)
{
	char account[256];
	struct query_service_config *qsc = buffer;
	const char *name;
	uint16_t *strings;
	if (handle >= MAX_SERVICES || opened_services[handle] == NULL) {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	name = opened_services[handle];
	service_account(name, account, sizeof account);
	*needed = (unsigned)(sizeof *qsc + 2 * (strlen(account) + strlen(name) + 5));
	if (buffer == NULL || size < (int)*needed) {
		errno = ERROR_INSUFFICIENT_BUFFER;
		return 0;
	}
	memset(qsc, 0, sizeof *qsc);
	qsc->dwServiceType = SERVICE_WIN32_OWN_PROCESS;
	qsc->dwStartType = SERVICE_DEMAND_START;
	strings = (uint16_t *)(qsc + 1);
	qsc->lpServiceStartName = strings;
	strings = to_wide(strings, account);
	qsc->lpDisplayName = strings;
	to_wide(strings, name);
	return 1;
}

/* Only the log-on account is kept; it must be LocalSystem or a known local account. */
int ChangeServiceConfigW(uintptr_t handle, unsigned serviceType, unsigned startType, unsigned errorControl,
	const uint16_t *binaryPathName, const uint16_t *loadOrderGroup, void *tagId, const uint16_t *dependencies,
	const uint16_t *serviceStartName, const uint16_t *password, const uint16_t *displayName)
{
	char account[256];
	if (handle >= MAX_SERVICES || opened_services[handle] == NULL) {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	if (serviceStartName == NULL)
		return 1;
	from_wide(account, sizeof account, serviceStartName);
	if (!account_exists(account)) {
		errno = ERROR_INVALID_SERVICE_ACCOUNT;
		return 0;
	}
	if (!set_service_account(opened_services[handle], account)) {
		errno = 5;
		return 0;
	}
	return 1;
}

/* Advapi32 service status and control codes, for the services the service manager stand-in
 * (stubs/ServiceManager) runs: a service runs while the process whose id it keeps in
 * $TMPDIR (else /tmp)/<service>.service.pid lives. */
#define SERVICE_STOPPED 1u
#define SERVICE_RUNNING 4u
#define ERROR_SERVICE_NOT_ACTIVE 1062

struct service_status {
	uint32_t dwServiceType, dwCurrentState, dwControlsAccepted, dwWin32ExitCode,
		dwServiceSpecificExitCode, dwCheckPoint, dwWaitHint;
};

static int running_service_pid(const char *service)
{
	char path[512];
	const char *tmp = getenv("TMPDIR");
	int pid = 0;
	FILE *f;
	snprintf(path, sizeof path, "%s/%s.service.pid", tmp != NULL && *tmp != '\0' ? tmp : "/tmp", service);
	f = fopen(path, "r");
	if (f == NULL)
		return 0;
	if (fscanf(f, "%d", &pid) != 1)
		pid = 0;
	fclose(f);
	return pid > 0 && kill(pid, 0) == 0 ? pid : 0;
}

int QueryServiceStatus(uintptr_t handle, struct service_status *status)
{
	if (handle >= MAX_SERVICES || opened_services[handle] == NULL) {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	memset(status, 0, sizeof *status);
	status->dwServiceType = SERVICE_WIN32_OWN_PROCESS;
	status->dwCurrentState = running_service_pid(opened_services[handle]) ? SERVICE_RUNNING : SERVICE_STOPPED;
	return 1;
}

/* A control code is accepted while the service runs; the stand-in ALVATEC server reads its
 * settings when it starts, so a "settings changed" code asks nothing more of it. */
int ControlService(uintptr_t handle, unsigned control, struct service_status *status)
{
	if (!QueryServiceStatus(handle, status))
		return 0;
	if (status->dwCurrentState != SERVICE_RUNNING) {
		errno = ERROR_SERVICE_NOT_ACTIVE;
		return 0;
	}
	return 1;
}

/* User32 window focus and style (the stand-alone host's forms). Mono's windows are not Win32
 * windows: no Win32 window has the focus, focusing one moves nothing, and no window has a style. */
void *GetFocus(void)
{
    return NULL;
}

void *SetFocus(void *window)
{
    return NULL;
}

long GetWindowLong(void *window, int index)
{
    return 0;
}

/* User32 device notifications (the FDH-1 device list): no Windows device messages are sent
 * here, so a window cannot be registered for them. */
void *RegisterDeviceNotification(void *recipient, void *filter, int flags)
{
    return NULL;
}

int UnregisterDeviceNotification(void *handle)
{
    return handle != NULL;
}

/* Shell32 (the FDH-1 Manager's document manager). This shell has no registry of file types:
 * SHGetFileInfo finds no icon or type name for any file (the caller then shows its default
 * entry). ShellExecute opens a file with the program of its type as the desktop does, through
 * the freedesktop opener xdg-open, which runs on by itself: 2 (ERROR_FILE_NOT_FOUND) when there
 * is no such file, 31 (SE_ERR_NOASSOC) when no opener could be started, else 42 (above 32:
 * started). */
#include <fcntl.h>
#include <spawn.h>
#include <sys/wait.h>

#define ERROR_FILE_NOT_FOUND 2
#define SE_ERR_NOASSOC 31
#define SHELL_EXECUTE_STARTED 42

extern char **environ;

void *SHGetFileInfo(const char *path, unsigned attributes, void *info, unsigned size, unsigned flags)
{
    return NULL;
}

void *ShellExecute(void *window, const char *operation, const char *file, const char *parameters,
                   const char *directory, int show)
{
    struct stat st;
    int result[2], started = ENOENT;
    pid_t child;

    if (file == NULL || stat(file, &st) != 0)
        return (void *)(intptr_t)ERROR_FILE_NOT_FOUND;
    if (pipe(result) != 0)
        return (void *)(intptr_t)SE_ERR_NOASSOC;
    /* the opener keeps neither end */
    fcntl(result[0], F_SETFD, FD_CLOEXEC);
    fcntl(result[1], F_SETFD, FD_CLOEXEC);
    child = fork();
    if (child == 0) {
        /* the opener is a grandchild, so it is nobody's child to wait for once this one ends */
        char *argv[] = { "xdg-open", (char *)file, NULL };
        pid_t opener;
        int error = posix_spawnp(&opener, "xdg-open", NULL, NULL, argv, environ);
        if (write(result[1], &error, sizeof error) != sizeof error)
            _exit(1);
        _exit(0);
    }
    close(result[1]);
    if (child > 0) {
        if (read(result[0], &started, sizeof started) != sizeof started)
            started = ENOENT;
        waitpid(child, NULL, 0);
    }
    close(result[0]);
    return (void *)(intptr_t)(started == 0 ? SHELL_EXECUTE_STARTED : SE_ERR_NOASSOC);
}
