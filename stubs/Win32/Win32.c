/* Stand-in for the Windows system DLLs (Kernel32, Advapi32, User32) in the calls that the OPC
 * remote-access wizard makes, built as libWin32.so; Suite.dll.config maps the DLL names to it
 * for Mono. Accounts come from the same state folder as the DcomPerm stand-in
 * ($WIN32_STANDIN_DIR, else $HOME/.win32-standin): "accounts" holds "name:password" lines.
 * A shutdown request is written to "shutdown-requests" there; the machine is not restarted. */
#include <dlfcn.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define ERROR_INVALID_HANDLE 6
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
