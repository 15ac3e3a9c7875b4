/* Stand-in for the Silicon Labs USBXpress driver DLL SiUSBXp.dll, built as libSiUSBXp.so for Mono,
 * together with the FDH-1 devices on its USB ports. No USB device is here: the attached FDH-1s are
 * read from a plain text file, "fdh1-usb" in the stand-in state folder ($WIN32_STANDIN_DIR, else
 * $HOME/.win32-standin), one device a line, tab-separated:
 *   <serial number> <tag> [<software revision> [DM-AM]]
 * Each reports the FDH-1's USB vendor/product ids 10C4/8862; one whose line ends in "DM-AM" is a
 * DM-AM instead (product id 0000, product code "DM-AM", protocol revision "0006"), whose port the
 * DM-AM names by its number (DEVNR). An opened device answers the MODBUS
 * requests written to it, one request PDU a write (unit address, function code, data; the pipe is
 * reliable, so no CRC), from its own state, kept while the device is open:
 *  - encapsulated interface transport (function 0x2B) of the FDH-1's types, each block a length
 *    byte and its bytes: 192 its device mapping, 193 its OOS limits (both below), 197 reads its tag
 *    (the device list shows it), 198 writes it, 194 sets its active client byte (the answer
 *    repeats the request);
 *  - Read Device Identification (0x2B, MEI type 14): code 1 the basic objects (0 vendor name,
 *    1 product code "FDH-1", 2 software revision), code 3 the private ones from the object asked
 *    for (0x80 protocol revision "0002": incompatible 00, compatible 02; 0x81 serial number),
 *    each object id, length, ASCII bytes;
 *  - write multiple registers (0x10) and write single register (0x06) set its holding registers
 *    (e.g. its clock, C_ACTUAL_TIME at 14), read holding (0x03) and input registers (0x04) read
 *    them (65536 each, all 0 when opened; past the last one: illegal data address);
 * a broadcast (address 0) is not answered; another MEI type is the MODBUS exception "illegal data
 * value", any other request "illegal function". Only the calls the device list and the direct
 * MODBUS port make are here. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define SI_SUCCESS 0x00
#define SI_DEVICE_NOT_FOUND 0xFF
#define SI_INVALID_HANDLE 0x01
#define SI_READ_ERROR 0x02
#define SI_INVALID_PARAMETER 0x12

#define SI_RETURN_SERIAL_NUMBER 0
#define SI_RETURN_DESCRIPTION 1
#define SI_RETURN_VID 3
#define SI_RETURN_PID 4

#define LINE_LEN 256
#define FIELD_LEN 64
#define MAX_DEVICES 16
#define REGISTERS 65536

typedef struct {
	char serial[FIELD_LEN];
	char tag[FIELD_LEN];
	char revision[FIELD_LEN];
	int dmam;
} fdh1_device;

typedef struct {
	fdh1_device dev;
	uint16_t registers[REGISTERS];
	uint16_t inputs[REGISTERS];
	unsigned char active_client;
	unsigned char answer[LINE_LEN];
	unsigned answer_len;
} fdh1_handle;

static void config_path(char *buf, size_t len)
{
	const char *dir = getenv("WIN32_STANDIN_DIR");
	if (dir != NULL && *dir != '\0') {
		snprintf(buf, len, "%s/fdh1-usb", dir);
	} else {
		const char *home = getenv("HOME");
		snprintf(buf, len, "%s/.win32-standin/fdh1-usb", home ? home : "/tmp");
	}
}

/* Reads the attached devices; returns their number. */
static unsigned read_devices(fdh1_device *devs, unsigned max)
{
	char path[1024], line[LINE_LEN];
	unsigned n = 0;
	FILE *f;
	config_path(path, sizeof path);
	f = fopen(path, "r");
	if (f == NULL)
		return 0;
	while (n < max && fgets(line, sizeof line, f) != NULL) {
		char *tab, *end;
		line[strcspn(line, "\r\n")] = '\0';
		if (line[0] == '\0')
			continue;
		tab = strchr(line, '\t');
		end = tab ? tab : line + strlen(line);
		snprintf(devs[n].serial, FIELD_LEN, "%.*s", (int)(end - line), line);
		devs[n].tag[0] = devs[n].revision[0] = '\0';
		if (tab != NULL) {
			char *rev = strchr(tab + 1, '\t');
			snprintf(devs[n].tag, FIELD_LEN, "%.*s", (int)(rev ? rev - tab - 1 : (long)strlen(tab + 1)), tab + 1);
			if (rev != NULL)
				snprintf(devs[n].revision, FIELD_LEN, "%s", rev + 1);
			rev = rev ? strchr(rev + 1, '\t') : NULL;
			devs[n].dmam = rev != NULL && strcmp(rev + 1, "DM-AM") == 0;
			if (rev != NULL)
				devs[n].revision[rev - strchr(tab + 1, '\t') - 1] = '\0';
		}
		n++;
	}
	fclose(f);
	return n;
}

int SI_GetNumDevices(uint32_t *numDevices)
{
	fdh1_device devs[MAX_DEVICES];
	if (numDevices == NULL)
		return SI_INVALID_PARAMETER;
	*numDevices = read_devices(devs, MAX_DEVICES);
	return SI_SUCCESS;
}

int SI_GetProductString(uint32_t deviceNum, char *deviceString, uint32_t flags)
{
	fdh1_device devs[MAX_DEVICES];
	unsigned n = read_devices(devs, MAX_DEVICES);
	const char *value;
	if (deviceString == NULL)
		return SI_INVALID_PARAMETER;
	if (deviceNum >= n)
		return SI_DEVICE_NOT_FOUND;
	switch (flags) {
	case SI_RETURN_SERIAL_NUMBER: value = devs[deviceNum].serial; break;
	case SI_RETURN_DESCRIPTION: value = devs[deviceNum].dmam ? "DM-AM" : "FDH-1"; break;
	case SI_RETURN_VID: value = "10C4"; break;
	case SI_RETURN_PID: value = devs[deviceNum].dmam ? "0000" : "8862"; break;
	default: return SI_INVALID_PARAMETER;
	}
	/* The caller's buffer holds 128 characters (SI_MAX_DEVICE_STRLEN). */
	snprintf(deviceString, 128, "%s", value);
	return SI_SUCCESS;
}

int SI_Open(uint32_t deviceNum, void **handle)
{
	fdh1_device devs[MAX_DEVICES];
	unsigned n = read_devices(devs, MAX_DEVICES);
	fdh1_handle *h;
	if (handle == NULL)
		return SI_INVALID_PARAMETER;
	if (deviceNum >= n)
		return SI_DEVICE_NOT_FOUND;
	h = calloc(1, sizeof *h);
	h->dev = devs[deviceNum];
	*handle = h;
	return SI_SUCCESS;
}

int SI_Close(void *handle)
{
	if (handle == NULL)
		return SI_INVALID_HANDLE;
	free(handle);
	return SI_SUCCESS;
}

/* The FDH-1's device mapping (MEI type 192): the sizes of the blocks its answers are laid out in,
 * each a 32-bit little-endian number, in the order the FDH-1 device model reads them (tag length;
 * segment quality limits, topology, known segment and node data; detailed segment and node limits,
 * node quality limits; snapshot system and segment (live and stored), segment quality status;
 * stored expert system, snapshot node basic and extended (live and stored), node quality status;
 * expert message, NV storage (FRAM section size, section counts of storage types 0 and 1, directory
 * entry, section details, flash section size), oscilloscope additional data, flash sections a
 * sector, oscilloscope node data, largest recording). */
static const uint32_t device_mapping[] = {
	32,
	40, 16, 24, 36,
	64, 16, 24, 12,
	32, 32, 96, 96, 8,
	64, 12, 12, 4, 49, 49,
	16, 4096, 8, 64, 8, 16, 65536, 32, 1, 12, 262144
};

/* Its OOS limits (MEI type 193), little-endian: segment noise (mV, 2 bytes), jitter (0.1 us, 1),
 * signal level low and high (mV, 2 each), voltage min and max (0.1 V, signed, 2 each), unbalance
 * min and max (%, signed, 1 each); hystereses of noise (2), jitter (1), signal level (2), voltage
 * (2), unbalance (1). */
static const unsigned char oos_limits[] = {
	50, 0, 24, 0x90, 0x01, 0xB0, 0x04, 90, 0, 0x40, 0x01, 0xC4, 60,
	5, 0, 1, 20, 0, 5, 0, 5
};

/* Appends an identification object (id, length, text) to out; returns its size. */
static unsigned object(unsigned char *out, unsigned char id, const char *text)
{
	unsigned len = strlen(text);
	out[0] = id;
	out[1] = (unsigned char)len;
	memcpy(out + 2, text, len);
	return 2 + len;
}

/* The answer data (after the MEI type) of an encapsulated interface transport; 0 where the
 * device has no such type. */
static unsigned encapsulated(fdh1_handle *h, unsigned char type, const unsigned char *data, unsigned len, unsigned char *out)
{
	unsigned n;
	switch (type) {
	case 14: /* Read Device Identification */
		if (len < 2 || (data[0] != 1 && data[0] != 3))
			return 0;
		out[0] = data[0];
		out[1] = 0x83;
		out[2] = out[3] = out[4] = 0;
		n = 5;
		if (data[0] == 1) {
			n += object(out + n, 0, "Dordevel+Quadalio");
			n += object(out + n, 1, h->dev.dmam ? "DM-AM" : "FDH-1");
			n += object(out + n, 2, h->dev.revision);
			out[4] = 3;
		} else {
			if (data[1] <= 0x80) {
				n += object(out + n, 0x80, h->dev.dmam ? "0006" : "0002");
				out[4]++;
			}
			if (data[1] <= 0x81) {
				n += object(out + n, 0x81, h->dev.serial);
				out[4]++;
			}
		}
		return n;
	case 192: /* device mapping */
		out[0] = sizeof device_mapping;
		for (n = 0; n < sizeof device_mapping / sizeof device_mapping[0]; n++) {
			out[1 + 4 * n] = device_mapping[n] & 0xFF;
			out[2 + 4 * n] = (device_mapping[n] >> 8) & 0xFF;
			out[3 + 4 * n] = (device_mapping[n] >> 16) & 0xFF;
			out[4 + 4 * n] = (device_mapping[n] >> 24) & 0xFF;
		}
		return 1 + sizeof device_mapping;
	case 193: /* OOS limits */
		out[0] = sizeof oos_limits;
		memcpy(out + 1, oos_limits, sizeof oos_limits);
		return 1 + sizeof oos_limits;
	case 194: /* connect/disconnect active client */
		if (len < 2 || data[0] != 1)
			return 0;
		h->active_client = data[1];
		memcpy(out, data, 2);
		return 2;
	case 197: /* read the tag */
		n = strlen(h->dev.tag);
		out[0] = (unsigned char)n;
		memcpy(out + 1, h->dev.tag, n);
		return 1 + n;
	case 198: /* write the tag */
		if (len < 1 || data[0] >= FIELD_LEN || len < 1u + data[0])
			return 0;
		memcpy(h->dev.tag, data + 1, data[0]);
		h->dev.tag[data[0]] = '\0';
		memcpy(out, data, 1 + data[0]);
		return 1 + data[0];
	default:
		return 0;
	}
}

/* The device takes one request PDU and prepares its answer. */
int SI_Write(void *handle, const unsigned char *buffer, uint32_t bytesToWrite, uint32_t *bytesWritten, void *overlapped)
{
	fdh1_handle *h = handle;
	if (h == NULL)
		return SI_INVALID_HANDLE;
	if (buffer == NULL || bytesToWrite < 2)
		return SI_INVALID_PARAMETER;
	h->answer[0] = buffer[0];
	if (buffer[1] == 0x2B && bytesToWrite >= 3) {
		h->answer[1] = 0x2B;
		h->answer[2] = buffer[2];
		h->answer_len = encapsulated(h, buffer[2], buffer + 3, bytesToWrite - 3, h->answer + 3);
		if (h->answer_len == 0) {
			h->answer[1] = 0xAB;
			h->answer[2] = 0x03; /* illegal data value */
			h->answer_len = 3;
		} else {
			h->answer_len += 3;
		}
	} else if (buffer[1] == 0x10 && bytesToWrite >= 7) {
		unsigned start = (buffer[2] << 8) | buffer[3], count = (buffer[4] << 8) | buffer[5], i;
		if (start + count > REGISTERS || buffer[6] != count * 2 || bytesToWrite < 7 + count * 2u) {
			h->answer[1] = 0x90;
			h->answer[2] = 0x02; /* illegal data address */
			h->answer_len = 3;
		} else {
			for (i = 0; i < count; i++)
				h->registers[start + i] = (buffer[7 + 2 * i] << 8) | buffer[8 + 2 * i];
			memcpy(h->answer + 1, buffer + 1, 5);
			h->answer_len = 6;
		}
	} else if ((buffer[1] == 0x03 || buffer[1] == 0x04 || buffer[1] == 0x06) && bytesToWrite >= 6) {
		unsigned start = (buffer[2] << 8) | buffer[3], count = (buffer[4] << 8) | buffer[5], i;
		uint16_t *regs = buffer[1] == 0x04 ? h->inputs : h->registers;
		if (buffer[1] == 0x06) {
			h->registers[start] = (uint16_t)count;
			memcpy(h->answer + 1, buffer + 1, 5);
			h->answer_len = 6;
		} else if (count == 0 || count > 125 || start + count > REGISTERS) {
			h->answer[1] = buffer[1] | 0x80;
			h->answer[2] = 0x02; /* illegal data address */
			h->answer_len = 3;
		} else {
			h->answer[1] = buffer[1];
			h->answer[2] = (unsigned char)(count * 2);
			for (i = 0; i < count; i++) {
				h->answer[3 + 2 * i] = regs[start + i] >> 8;
				h->answer[4 + 2 * i] = regs[start + i] & 0xFF;
			}
			h->answer_len = 3 + count * 2;
		}
	} else {
		h->answer[1] = buffer[1] | 0x80;
		h->answer[2] = 0x01; /* illegal function */
		h->answer_len = 3;
	}
	if (buffer[0] == 0)
		h->answer_len = 0; /* broadcast: no answer */
	if (bytesWritten != NULL)
		*bytesWritten = bytesToWrite;
	return SI_SUCCESS;
}

int SI_Read(void *handle, unsigned char *buffer, uint32_t bytesToRead, uint32_t *bytesReturned, void *overlapped)
{
	fdh1_handle *h = handle;
	unsigned len;
	if (h == NULL)
		return SI_INVALID_HANDLE;
	if (buffer == NULL || bytesReturned == NULL)
		return SI_INVALID_PARAMETER;
	len = h->answer_len < bytesToRead ? h->answer_len : bytesToRead;
	memcpy(buffer, h->answer, len);
	memmove(h->answer, h->answer + len, h->answer_len - len);
	h->answer_len -= len;
	*bytesReturned = len;
	return len > 0 ? SI_SUCCESS : SI_READ_ERROR;
}
