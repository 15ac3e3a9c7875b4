/* Stand-in for the native DcomPerm.dll (Windows only: DCOM access/launch permissions, local
 * accounts, log-on-as-service right), built as libDcomPerm.so for Mono. It keeps the local
 * account list and the permissions it is asked to grant in plain text files of a state folder
 * ($WIN32_STANDIN_DIR, else $HOME/.win32-standin):
 *   accounts          one local account a line, "name:password" (the stand-in's account database)
 *   dcom-permissions  what was granted, one tab-separated entry a line
 * Only the functions that the OPC remote-access wizard calls are here. */
#include <ctype.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

#define ERROR_ACCESS_DENIED 5u
#define ERROR_NONE_MAPPED 1332u
#define MAX_LINES 1024
#define LINE_LEN 512

/* Windows accounts that exist on every machine without being local user accounts. */
static const char *builtin_accounts[] = {
	"ADMINISTRATOR", "SYSTEM", "NETWORK SERVICE", "LOCAL SERVICE", "INTERACTIVE",
	"ANONYMOUS LOGON", "EVERYONE", NULL
};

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

static void chomp(char *s)
{
	size_t n = strlen(s);
	while (n > 0 && (s[n - 1] == '\n' || s[n - 1] == '\r'))
		s[--n] = '\0';
}

/* "HOST\name" and ".\name" name a local account; any other domain is not known here. */
static const char *local_name(const char *user)
{
	const char *sep = strchr(user, '\\');
	char host[256];
	size_t dlen;
	if (sep == NULL)
		return user;
	dlen = (size_t)(sep - user);
	if (dlen == 1 && user[0] == '.')
		return sep + 1;
	if (gethostname(host, sizeof host) == 0 && strlen(host) == dlen && strncasecmp(host, user, dlen) == 0)
		return sep + 1;
	return NULL;
}

/* Reads the account names into names[] (each malloc'd); returns their count. */
static int read_accounts(char **names, int max)
{
	char path[LINE_LEN], line[LINE_LEN];
	int count = 0;
	FILE *f;
	state_path(path, sizeof path, "accounts");
	f = fopen(path, "r");
	if (f == NULL)
		return 0;
	while (count < max && fgets(line, sizeof line, f) != NULL) {
		char *colon;
		chomp(line);
		colon = strchr(line, ':');
		if (colon != NULL)
			*colon = '\0';
		if (line[0] != '\0')
			names[count++] = strdup(line);
	}
	fclose(f);
	return count;
}

static int is_builtin(const char *name)
{
	int i;
	for (i = 0; builtin_accounts[i] != NULL; i++)
		if (strcasecmp(builtin_accounts[i], name) == 0)
			return 1;
	return 0;
}

static int is_local_account(const char *name)
{
	char *names[MAX_LINES];
	int i, n = read_accounts(names, MAX_LINES), found = 0;
	for (i = 0; i < n; i++) {
		if (strcasecmp(names[i], name) == 0)
			found = 1;
		free(names[i]);
	}
	return found;
}

static int user_known(const char *user)
{
	const char *name;
	if (user == NULL || *user == '\0')
		return 0;
	name = local_name(user);
	return name != NULL && (is_builtin(name) || is_local_account(name));
}

/* Replaces the entry whose key (text up to the last tab) equals key, or adds it; value NULL
 * removes every entry whose key starts with key. Returns 0 or a Win32 error code. */
static unsigned set_entry(const char *key, const char *value)
{
	char path[LINE_LEN], line[LINE_LEN];
	char *lines[MAX_LINES];
	int count = 0, i, replaced = 0;
	size_t klen = strlen(key);
	FILE *f;
	state_path(path, sizeof path, "dcom-permissions");
	f = fopen(path, "r");
	if (f != NULL) {
		while (count < MAX_LINES && fgets(line, sizeof line, f) != NULL) {
			chomp(line);
			if (strncasecmp(line, key, klen) == 0 && (value == NULL || line[klen] == '\t')) {
				if (value == NULL || replaced)
					continue;
				snprintf(line, sizeof line, "%s\t%s", key, value);
				replaced = 1;
			}
			lines[count++] = strdup(line);
		}
		fclose(f);
	}
	if (value != NULL && !replaced && count < MAX_LINES) {
		snprintf(line, sizeof line, "%s\t%s", key, value);
		lines[count++] = strdup(line);
	}
	f = fopen(path, "w");
	for (i = 0; i < count; i++) {
		if (f != NULL)
			fprintf(f, "%s\n", lines[i]);
		free(lines[i]);
	}
	if (f == NULL)
		return ERROR_ACCESS_DENIED;
	return fclose(f) == 0 ? 0 : ERROR_ACCESS_DENIED;
}

static void upper_key(char *buf, size_t len, const char *kind, const char *a, const char *b)
{
	char *p;
	snprintf(buf, len, b ? "%s\t%s\t%s" : "%s\t%s", kind, a, b);
	for (p = buf; *p; p++)
		*p = (char)toupper((unsigned char)*p);
}

int DcomPerm_GetLocalUsersCount(void)
{
	char *names[MAX_LINES];
	int i, n = read_accounts(names, MAX_LINES);
	for (i = 0; i < n; i++)
		free(names[i]);
	return n;
}

/* The caller frees the returned string. */
char *DcomPerm_GetLocalUsers(int index)
{
	char *names[MAX_LINES], *result = NULL;
	int i, n = read_accounts(names, MAX_LINES);
	for (i = 0; i < n; i++) {
		if (i == index)
			result = names[i];
		else
			free(names[i]);
	}
	return result;
}

int DcomPerm_IsUserValid(const char *userName)
{
	return user_known(userName);
}

unsigned DcomPerm_ElevateApp(int updateMachineRestrictions, const char *userName, int launchPermissions,
	int activatePermissions, int accessPermissions, const char *appClsid)
{
	char key[LINE_LEN], value[64];
	unsigned err;
	if (!user_known(userName))
		return ERROR_NONE_MAPPED;
	if (updateMachineRestrictions) {
		upper_key(key, sizeof key, "limit", userName, NULL);
		snprintf(value, sizeof value, "launch=%d access=%d", launchPermissions | activatePermissions, accessPermissions);
		if ((err = set_entry(key, value)) != 0)
			return err;
	}
	upper_key(key, sizeof key, "app", appClsid, userName);
	snprintf(value, sizeof value, "launch=%d activate=%d access=%d", launchPermissions, activatePermissions, accessPermissions);
	return set_entry(key, value);
}

int DcomPerm_RemoveAppSettings(const char *appClsid, int removeLaunch, int removeAccess)
{
	char key[LINE_LEN];
	if (!removeLaunch && !removeAccess)
		return 1;
	upper_key(key, sizeof key, "app", appClsid, NULL);
	return set_entry(key, NULL) == 0;
}

unsigned DcomPerm_SetForceGuest(int forceGuest)
{
	return set_entry("FORCEGUEST", forceGuest ? "1" : "0");
}

int DcomPerm_AllowAnonymousAccess(void)
{
	return set_entry("LIMIT\tANONYMOUS LOGON", "launch=0 access=3") == 0;
}

int DcomPerm_AllowDefaultForInteractiveSystemNetwork(void)
{
	return set_entry("DEFAULT\tINTERACTIVE", "launch=3 access=3") == 0
		&& set_entry("DEFAULT\tSYSTEM", "launch=3 access=3") == 0
		&& set_entry("DEFAULT\tNETWORK SERVICE", "launch=0 access=3") == 0;
}

int DcomPerm_AllowAccessForUser(const char *userName)
{
	char key[LINE_LEN];
	if (!user_known(userName))
		return 0;
	upper_key(key, sizeof key, "default", userName, NULL);
	return set_entry(key, "launch=0 access=3") == 0;
}

int DcomPerm_AllowLocalUserToLogOnAsService(const char *userName)
{
	char key[LINE_LEN];
	if (!user_known(userName))
		return (int)ERROR_NONE_MAPPED;
	upper_key(key, sizeof key, "logonasservice", userName, NULL);
	return (int)set_entry(key, "granted");
}

/* There is no token privilege to enable here; the shutdown stand-in takes every request. */
int DcomPerm_AdjustTokenPrivilegesToAllowReboot(void)
{
	return 0;
}
