/* Stand-in for the Silicon Labs USBXpress driver DLL SiUSBXp.dll, built as libSiUSBXp.so for Mono,
 * together with the FDH-1 devices on its USB ports. No USB device is here: the attached FDH-1s are
 * read from a plain text file, "fdh1-usb" in the stand-in state folder ($WIN32_STANDIN_DIR, else
 * $HOME/.win32-standin), one device a line, tab-separated:
 *   <serial number> <firmware revision>
 * Each reports the FDH-1's USB vendor/product ids 10C4/8862. An opened device answers the MODBUS
 * requests written to it, one request PDU a write (unit address, function code, data; the pipe is
 * reliable, so no CRC), from its own state: the encapsulated interface transport (function 0x2B)
 * of MEI type 197, object 0, gives its firmware revision (length byte, then the text); write
 * multiple registers (0x10) sets its holding registers (e.g. its clock, C_ACTUAL_TIME at 14), kept
 * while the device is open; a broadcast (address 0) is not answered; any other request gets the
 * MODBUS exception "illegal function". Only the calls the device list and the direct MODBUS port
 * make are here. */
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
#define REGISTERS 256

typedef struct {
	char serial[FIELD_LEN];
	char firmware[FIELD_LEN];
} fdh1_device;

typedef struct {
	fdh1_device dev;
	uint16_t registers[REGISTERS];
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
		snprintf(devs[n].firmware, FIELD_LEN, "%s", tab ? tab + 1 : "");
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
	case SI_RETURN_DESCRIPTION: value = "FDH-1"; break;
	case SI_RETURN_VID: value = "10C4"; break;
	case SI_RETURN_PID: value = "8862"; break;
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

/* The device takes one request PDU and prepares its answer. */
int SI_Write(void *handle, const unsigned char *buffer, uint32_t bytesToWrite, uint32_t *bytesWritten, void *overlapped)
{
	fdh1_handle *h = handle;
	unsigned len;
	if (h == NULL)
		return SI_INVALID_HANDLE;
	if (buffer == NULL || bytesToWrite < 2)
		return SI_INVALID_PARAMETER;
	h->answer[0] = buffer[0];
	if (buffer[1] == 0x2B && bytesToWrite >= 4 && buffer[2] == 197 && buffer[3] == 0) {
		len = strlen(h->dev.firmware);
		if (len > LINE_LEN - 4)
			len = LINE_LEN - 4;
		h->answer[1] = 0x2B;
		h->answer[2] = 197;
		h->answer[3] = (unsigned char)len;
		memcpy(h->answer + 4, h->dev.firmware, len);
		h->answer_len = 4 + len;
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
