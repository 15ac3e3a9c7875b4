/* Stand-in for the Silicon Labs USBXpress driver DLL SiUSBXp.dll, built as libSiUSBXp.so for Mono,
 * together with the FDH-1 devices on its USB ports. No USB device is here: the attached FDH-1s are
 * read from a plain text file, "fdh1-usb" in the stand-in state folder ($WIN32_STANDIN_DIR, else
 * $HOME/.win32-standin), one device a line, tab-separated:
 *   <serial number> <tag> [<software revision> [DM-AM]]
 * Each reports the FDH-1's USB vendor/product ids 10C4/8862; one whose line ends in "DM-AM" is a
 * DM-AM instead (product id 0000, product code "DM-AM", protocol revision "0006"), whose port the
 * DM-AM names by its number (DEVNR). An opened device answers the MODBUS
 * requests written to it, one request PDU a write (unit address, function code, data; the pipe is
 * reliable, so no CRC), from its own state, kept while the device is open (its tag and the firmware it runs for good, see keep_device):
 *  - encapsulated interface transport (function 0x2B) of the FDH-1's types, each block a length
 *    byte and its bytes: 192 its device mapping, 193 its OOS limits (both below), 197 reads its tag
 *    (the device list shows it), 198 writes it (kept, see keep_device), 194 sets its active client byte (the answer
 *    repeats the request);
 *  - its segment limits, kept while it is open: 200 writes its default segment limits, 199 reads
 *    them; 201 connects it to a known segment (its 16 id bytes); 203 writes its current segment
 *    limits (a part a request: write system segment, first node, node count, transfer done,
 *    then the segment's limits or the nodes' records, each as the FDH-1 device model writes it:
 *    the address and the node quality limits, unpadded), 202 reads them (the segment's, then the
 *    nodes'); requests and answers a length byte and the block, as the NV ones below;
 *  - 195 reads a part of its snapshot (request: snapshot type, NV storage type and section, expert
 *    message count, system and segment wanted, first node, node count, tag mismatch; see snapshot());
 *  - its non-volatile storages (storage type 0 FRAM, 8 sections, and the flash, 16 sections; the
 *    NV content it holds comes from "fdh1-nv" in the state folder, one section a line,
 *    tab-separated: <serial> <storage type> <section index> <section type> <entry id>
 *    <segment uuid, 32 hex digits as the Guid's bytes> <segment tag> <data, hex>):
 *    204 reads the directory of a storage (request: storage type), 205 the details of the
 *    sections listed (storage type, count, indices), 206 changes sections' types (storage type,
 *    count, then index, type and main index each; type 0x0b erases the section, which then
 *    reads as NotEmpty, 2, as 056's erase waits for; type 0x14, excess, 056's delete of a record,
 *    frees it: it reads as Free, 0, which 056's directory leaves out of the records), 207 reads a
 *    section's data (storage type, index, start offset (2 bytes), largest answer), 208 writes it (storage type, index, start
 *    offset (2), transfer done, then the block); numbers little-endian; a flash section of
 *    a segment type (3 operational, 4 historic) takes its segment's id, tag and revision
 *    (its details' change counter) from the head of the record written to it (the known
 *    segment data both records start with: 16 id bytes, 32 tag bytes, the revision);
 *  - Read Device Identification (0x2B, MEI type 14): code 1 the basic objects (0 vendor name,
 *    1 product code "FDH-1", 2 software revision), code 3 the private ones from the object asked
 *    for (0x80 protocol revision "0002": incompatible 00, compatible 02; 0x81 serial number;
 *    0x82 the languages of its firmware, 0x83 the firmware's version),
 *    each object id, length, ASCII bytes;
 *  - write multiple registers (0x10) and write single register (0x06) set its holding registers
 *    (e.g. its clock, C_ACTUAL_TIME at 14; the reset into its bootloader at 20, a DM-AM's at 26), read holding
 *    registers (0x03) read them (65536, all 0 when opened; past the last one: illegal data address);
 *    holding register 21 its NV write transaction (C_NV_TRANSACTION_ACTIVE: 1 while it is open,
 *    0 ends it and counts its NV transaction revision one up);
 *  - read input registers (0x04): an FDH-1's 2 and 3 its customized segments counter, 4 and 5 its
 *    NV transaction revision (see input_registers), a DM-AM's its 65536 input registers (all 0 but
 *    its oscilloscope's);
 *  - firmware blocks (MEI type 133) in its bootloader (firmware_block below);
 *  - a DM-AM's history (MEI type 196): the entries made from its registers as the ADM stand-in's
 *    (stubs/AdmDevice/HistoryData.c, included here);
 *  - a DM-AM's oscilloscope (Oscilloscope.c, included here): a run bit written to holding register
 *    100 records its segment's signal, its state and results are input registers 100-110 as they
 *    are when read, the recorded bytes MEI type 199 (on an FDH-1 199 reads its default segment limits);
 * a broadcast (address 0) is not answered; another MEI type is the MODBUS exception "illegal data
 * value", any other request "illegal function". Only the calls the device list and the direct
 * MODBUS port make are here. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "../AdmDevice/HistoryData.c"
#include "Oscilloscope.c"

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
#define NV_STORAGES 2
#define NV_SECTIONS 16
#define NV_DATA 4096
#define STORAGE_FRAM 0
#define NV_ERASE 0x0b /* the section type of a 206 request that erases the section */
#define NV_ERASED 2 /* NotEmpty (003's Fdh1NvDirectoryEnums.ESectionType), an erased section's type */
#define NV_EXCESS 0x14 /* SECTION_TYPE_EXCESS: a 206 request of it frees the section (Free, 0) */
#define NV_OPERATIONAL_SEGMENT 3
#define NV_HISTORIC_SEGMENT 4

typedef struct {
	char serial[FIELD_LEN];
	char tag[FIELD_LEN];
	char revision[FIELD_LEN];
	int dmam;
} fdh1_device;

/* A section of a non-volatile storage: a main section of its own (no continuations). */
typedef struct {
	unsigned char type, valid;
	uint16_t entry_id, length;
	unsigned char uuid[16];
	char tag[32];
	uint32_t change_counter;
	unsigned char data[NV_DATA];
} nv_section;

typedef struct {
	fdh1_device dev;
	nv_section nv[NV_STORAGES][NV_SECTIONS];
	unsigned char default_limits[LINE_LEN], segment_limits[LINE_LEN], node_limits[32 * 16], known_segment[16];
	unsigned default_len, segment_len, nodes;
	uint16_t registers[REGISTERS];
	uint16_t inputs[REGISTERS];
	unsigned char active_client;
	oszi_recording oszi; /* a DM-AM's oscilloscope */
	uint32_t nv_transaction_rev; /* NV write transactions ended while it is open */
	int boot; /* in its bootloader (see firmware_block) */
	char firmware_version[FIELD_LEN];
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

static unsigned hex_bytes(const char *hex, unsigned char *out, unsigned max)
{
	unsigned n = 0, b;
	while (n < max && sscanf(hex + 2 * n, "%2x", &b) == 1)
		out[n++] = (unsigned char)b;
	return n;
}

/* Loads the NV sections of the device from "fdh1-nv" in the state folder. */
static void read_nv(fdh1_handle *h)
{
	char path[1024], line[2 * NV_DATA + 256];
	FILE *f;
	config_path(path, sizeof path);
	strcpy(path + strlen(path) - strlen("fdh1-usb"), "fdh1-nv");
	f = fopen(path, "r");
	if (f == NULL)
		return;
	while (fgets(line, sizeof line, f) != NULL) {
		char *field[8];
		unsigned n = 0, storage, index, type, entry;
		nv_section *sec;
		line[strcspn(line, "\r\n")] = '\0';
		field[n++] = strtok(line, "\t");
		while (n < 8 && (field[n] = strtok(NULL, "\t")) != NULL)
			n++;
		if (n < 7 || strcmp(field[0], h->dev.serial) != 0)
			continue;
		storage = atoi(field[1]) == STORAGE_FRAM ? 0 : 1;
		index = atoi(field[2]);
		type = atoi(field[3]);
		entry = atoi(field[4]);
		if (index >= NV_SECTIONS)
			continue;
		sec = &h->nv[storage][index];
		sec->type = (unsigned char)type;
		sec->valid = 1;
		sec->entry_id = (uint16_t)entry;
		hex_bytes(field[5], sec->uuid, 16);
		snprintf(sec->tag, sizeof sec->tag, "%s", field[6]);
		sec->length = n > 7 ? (uint16_t)hex_bytes(field[7], sec->data, NV_DATA) : 0;
		sec->change_counter = 1;
	}
	fclose(f);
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
	read_nv(h);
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
	40, 20, 72, 72,
	96, 16, 80, 12,
	16, 32, 224, 96, 8,
	64, 49, 12, 4, 49, 49,
	16, 4096, 8, 16, 8, 60, 65536, 32, 1, 12, 262144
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

static unsigned put16(unsigned char *out, unsigned v)
{
	out[0] = v & 0xFF;
	out[1] = (v >> 8) & 0xFF;
	return 2;
}

/* The sections of the storage a request names (its first byte). */
static nv_section *storage(fdh1_handle *h, unsigned char type)
{
	return h->nv[type == STORAGE_FRAM ? 0 : 1];
}

static unsigned section_count(unsigned char type)
{
	return type == STORAGE_FRAM ? 8 : NV_SECTIONS;
}

/* A part of the FDH-1's live snapshot (MEI type 195), measured from its own state: the request
 * names the part (data[4] system and segment: the new node tags byte, the system, the segment; else
 * data[6] nodes from node data[5]; else its expert messages, of which it has none). The system: the
 * structure revision 1, its bus type FF, battery 100 %, its clock (C_ACTUAL_TIME, registers 14/15),
 * fieldbus powered (3). The segment: commissioned while it holds current segment limits (203),
 * communication active, each level measured in the middle of its OOS limits (voltage, signal
 * level; noise and jitter at half their limit). A node a record of the current node limits it
 * holds: its address, active and valid (0x0021), its signal level in the middle of its limits,
 * its live list appearance, its current limits (the record's). Numbers little-endian. */
/* A node's record of the current segment limits as the FDH-1 device model writes it (203): its
 * address, then its quality limits (flags byte, low and high signal level, 2 bytes each). */
#define NODE_LIMITS_LEN 6

static unsigned snapshot(fdh1_handle *h, const unsigned char *data, unsigned len, unsigned char *out)
{
	unsigned n = 1, i, k;
	unsigned volt = ((oos_limits[7] | oos_limits[8] << 8) + (oos_limits[9] | oos_limits[10] << 8)) / 2;
	unsigned level = ((oos_limits[3] | oos_limits[4] << 8) + (oos_limits[5] | oos_limits[6] << 8)) / 2;
	uint32_t now = (uint32_t)h->registers[14] << 16 | h->registers[15];
	if (len < 8)
		return 0;
	if (data[4]) {
		memset(out + 1, 0, 1 + device_mapping[9] + device_mapping[11]);
		n += 1;
		put16(out + n, 1);
		out[n + 2] = 0; /* FF */
		out[n + 3] = 100;
		put16(out + n + 4, now & 0xFFFF);
		put16(out + n + 6, now >> 16);
		out[n + 8] = 3;
		n += device_mapping[9];
		out[n + 1] = h->segment_len > 0;
		out[n + 2] = out[n + 3] = out[n + 4] = 1;
		for (k = 0; k < 3; k++) {
			put16(out + n + 5 + 2 * k, volt);
			put16(out + n + 14 + 2 * k, (oos_limits[0] | oos_limits[1] << 8) / 2);
			out[n + 20 + k] = oos_limits[2] / 2;
			put16(out + n + 23 + 2 * k, level);
			put16(out + n + 29 + 2 * k, level);
		}
		n += device_mapping[11];
	} else if (data[6]) {
		for (i = data[5]; i < h->nodes && i < (unsigned)data[5] + data[6]; i++, n += device_mapping[15]) {
			const unsigned char *limits = h->node_limits + i * NODE_LIMITS_LEN;
			unsigned low = limits[2] | limits[3] << 8, high = limits[4] | limits[5] << 8;
			memset(out + n, 0, device_mapping[15]);
			out[n] = limits[0];
			for (k = 0; k < 3; k++) {
				put16(out + n + 1 + 2 * k, 0x0021);
				put16(out + n + 7 + 2 * k, high > low ? (low + high) / 2 : level);
			}
			out[n + 22] = 1;
			memcpy(out + n + 37, limits + 1, NODE_LIMITS_LEN - 1);
		}
	}
	out[0] = (unsigned char)(n - 1);
	return n;
}

#define RESET_REGISTER 20
#define DMAM_RESET_REGISTER 26 /* a DM-AM's reset (C_RESET_CMD) as 007 numbers the ADM's registers */
#define RESET_TO_BOOTLOADER 2
#define NV_TRANSACTION_REGISTER 21
#define FIRMWARE_VERSION_AT 32
#define FIRMWARE_VERSION_LEN 20

/* The device keeps its tag and the firmware it runs: its line in "fdh1-usb" takes the tag and the
 * software revision (its other lines and fields stay as they are), so that it reports them when it is opened again. */
static void keep_device(const fdh1_device *dev)
{
	fdh1_device devs[MAX_DEVICES];
	char path[1024];
	unsigned n = read_devices(devs, MAX_DEVICES), i;
	FILE *f;
	config_path(path, sizeof path);
	f = fopen(path, "w");
	if (f == NULL)
		return;
	for (i = 0; i < n; i++) {
		const fdh1_device *kept = strcmp(devs[i].serial, dev->serial) == 0 ? dev : &devs[i];
		const char *revision = kept->revision;
		fprintf(f, "%s\t%s", devs[i].serial, kept->tag);
		if (revision[0] != '\0' || devs[i].dmam)
			fprintf(f, "\t%s%s", revision, devs[i].dmam ? "\tDM-AM" : "");
		fputc('\n', f);
	}
	fclose(f);
}

/* A firmware block (MEI type 133: block number high byte first, length, bytes), taken in its
 * bootloader only (holding register 20, a DM-AM's 26, set to 2 puts it there): the version its header names
 * (bytes 32-51 of the image, zero-terminated) is kept from block 0; the closing block 0xFFFF
 * starts the new firmware, which then reports that version (also once opened again), 0xFFFE starts the old one. The answer
 * is a block (length byte 3): the boot type word 0 and result byte 0 (accepted). */
static unsigned firmware_block(fdh1_handle *h, const unsigned char *data, unsigned len, unsigned char *out)
{
	unsigned block;
	if (!h->boot || len < 3 || len < 3u + data[2])
		return 0;
	block = (data[0] << 8) | data[1];
	if (block == 0 && data[2] >= FIRMWARE_VERSION_AT + FIRMWARE_VERSION_LEN)
		snprintf(h->firmware_version, FIELD_LEN, "%.*s", FIRMWARE_VERSION_LEN, (const char *)data + 3 + FIRMWARE_VERSION_AT);
	if (block == 0xFFFF || block == 0xFFFE) {
		h->boot = 0;
		if (block == 0xFFFF && h->firmware_version[0] != '\0') {
			snprintf(h->dev.revision, FIELD_LEN, "%s", h->firmware_version);
			keep_device(&h->dev);
		}
	}
	out[0] = 3;
	out[1] = out[2] = out[3] = 0;
	return 4;
}

/* Its input registers 2 and 3 (U32, high word first): the customized segments counter, the revision
 * (D_SVREV, bytes 48-51 of the block, little-endian, after the segment's 16 id bytes and 32 tag
 * bytes) of the default segment limits written to it (its customized segment), 0 while none is
 * written; 4 and 5 (U32, high word first) its NV transaction revision. Puts count registers from
 * start into out (big-endian); 0 where it has no such register. */
static int input_registers(fdh1_handle *h, unsigned start, unsigned count, unsigned char *out)
{
	const unsigned char *rev = h->default_limits + 48;
	uint32_t counter = h->default_len >= 52 ? (uint32_t)rev[0] | rev[1] << 8 | rev[2] << 16 | (uint32_t)rev[3] << 24 : 0;
	unsigned i;
	if (start < 2 || start + count > 6)
		return 0;
	for (i = start; i < start + count; i++) {
		uint32_t value32 = i < 4 ? counter : h->nv_transaction_rev;
		uint16_t value = i % 2 == 0 ? value32 >> 16 : value32 & 0xFFFF;
		*out++ = value >> 8;
		*out++ = value & 0xFF;
	}
	return 1;
}

/* The answer data (after the MEI type) of an encapsulated interface transport; 0 where the
 * device has no such type. */
static unsigned encapsulated(fdh1_handle *h, unsigned char type, const unsigned char *data, unsigned len, unsigned char *out)
{
	unsigned n;
	if (type == 195 || (type >= 199 && type <= 208)) {
		/* the request is a block too: its length byte, then the block */
		if (len < 1 || len < 1u + data[0])
			return 0;
		len = data[0];
		data++;
	}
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
			if (data[1] <= 0x82) { /* the languages its firmware holds (LCIDs in hex, ";"-separated) */
				n += object(out + n, 0x82, "0409");
				out[4]++;
			}
			if (data[1] <= 0x83) { /* the version of the firmware it runs */
				n += object(out + n, 0x83, h->dev.revision);
				out[4]++;
			}
		}
		return n;
	case 133: /* firmware block */
		return firmware_block(h, data, len, out);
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
	case 195: /* a part of the snapshot */
		return snapshot(h, data, len, out);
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
		keep_device(&h->dev);
		memcpy(out, data, 1 + data[0]);
		return 1 + data[0];
	case 199: /* read the default segment limits */
		out[0] = (unsigned char)h->default_len;
		memcpy(out + 1, h->default_limits, h->default_len);
		return 1 + h->default_len;
	case 200: /* write the default segment limits */
		if (len > sizeof h->default_limits - 1)
			return 0;
		memcpy(h->default_limits, data, len);
		h->default_len = len;
		break;
	case 201: /* connect to a known segment */
		if (len != sizeof h->known_segment)
			return 0;
		memcpy(h->known_segment, data, len);
		break;
	case 202: /* read the current segment limits */
		n = h->nodes * NODE_LIMITS_LEN;
		if (h->segment_len + n > 250)
			return 0;
		out[0] = (unsigned char)(h->segment_len + n);
		memcpy(out + 1, h->segment_limits, h->segment_len);
		memcpy(out + 1 + h->segment_len, h->node_limits, n);
		return 1 + h->segment_len + n;
	case 203: /* write the current segment limits: the segment's or nodes' part */
		if (len < 4)
			return 0;
		if (data[0]) {
			if (len - 4 > sizeof h->segment_limits - 1)
				return 0;
			memcpy(h->segment_limits, data + 4, len - 4);
			h->segment_len = len - 4;
			h->nodes = 0;
		} else {
			if (data[1] + data[2] > 32 || len - 4 != data[2] * NODE_LIMITS_LEN)
				return 0;
			memcpy(h->node_limits + data[1] * NODE_LIMITS_LEN, data + 4, len - 4);
			if (data[1] + data[2] > h->nodes)
				h->nodes = data[1] + data[2];
		}
		break;
	case 204: /* NV directory: storage type, section size, entries, free ones, the entries */
		if (len < 1)
			return 0;
		{
			nv_section *nv = storage(h, data[0]);
			unsigned count = section_count(data[0]), free = 0, i;
			out[1] = data[0];
			put16(out + 2, data[0] == STORAGE_FRAM ? NV_DATA : 0xFFFF);
			out[4] = (unsigned char)count;
			n = 6;
			for (i = 0; i < count; i++, n += device_mapping[24]) {
				memset(out + n, 0, device_mapping[24]);
				out[n] = (unsigned char)i;
				out[n + 1] = nv[i].type;
				out[n + 2] = nv[i].valid;
				out[n + 3] = (unsigned char)i; /* a main section, no continuations */
				put16(out + n + 5, nv[i].entry_id);
				free += nv[i].type == 0;
			}
			out[5] = (unsigned char)free;
			out[0] = (unsigned char)(n - 1);
			return n;
		}
	case 205: /* NV section details: storage type, count, a record each */
		if (len < 2 || len < 2u + data[1])
			return 0;
		{
			nv_section *nv = storage(h, data[0]);
			unsigned i, size = device_mapping[25];
			out[1] = data[0];
			out[2] = data[1];
			n = 3;
			for (i = 0; i < data[1]; i++, n += size) {
				unsigned char index = data[2 + i];
				if (index >= section_count(data[0]))
					return 0;
				memset(out + n, 0, size);
				out[n] = index;
				out[n + 1] = nv[index].type;
				out[n + 2] = nv[index].valid;
				out[n + 3] = index;
				put16(out + n + 5, nv[index].length);
				memcpy(out + n + 7, nv[index].uuid, 16);
				memcpy(out + n + 23, nv[index].tag, strlen(nv[index].tag));
				put16(out + n + 55, nv[index].change_counter & 0xFFFF);
				put16(out + n + 57, nv[index].change_counter >> 16);
			}
			out[0] = (unsigned char)(n - 1);
			return n;
		}
	case 206: /* change NV sections: storage type, count, index/type/main index each */
		if (len < 2 || len < 2u + 3u * data[1])
			return 0;
		{
			nv_section *nv = storage(h, data[0]);
			unsigned i;
			for (i = 0; i < data[1]; i++) {
				unsigned char index = data[2 + 3 * i];
				if (index >= section_count(data[0]))
					return 0;
				nv[index].type = data[3 + 3 * i];
				nv[index].change_counter++;
				if (nv[index].type == NV_ERASE) {
					memset(nv[index].data, 0xFF, NV_DATA);
					nv[index].length = 0;
					nv[index].valid = 0;
					nv[index].type = NV_ERASED;
				}
				if (nv[index].type == NV_EXCESS)
					nv[index].type = 0;
			}
		}
		break;
	case 207: /* read NV section data: storage type, index, start offset, largest answer */
		if (len < 5 || data[1] >= section_count(data[0]))
			return 0;
		{
			nv_section *sec = &storage(h, data[0])[data[1]];
			unsigned offset = data[2] | (data[3] << 8);
			n = offset < sec->length ? sec->length - offset : 0;
			if (n > data[4])
				n = data[4];
			out[0] = (unsigned char)n;
			memcpy(out + 1, sec->data + offset, n);
			return 1 + n;
		}
	case 208: /* write NV section data: storage type, index, start offset, done, the block */
		if (len < 5 || data[1] >= section_count(data[0]))
			return 0;
		{
			nv_section *sec = &storage(h, data[0])[data[1]];
			unsigned offset = data[2] | (data[3] << 8), size = len - 5;
			if (offset + size > NV_DATA)
				return 0;
			memcpy(sec->data + offset, data + 5, size);
			if (offset + size > sec->length)
				sec->length = (uint16_t)(offset + size);
			sec->valid = data[4] != 0;
			if (data[0] != STORAGE_FRAM && offset == 0 && size >= 52
				&& (sec->type == NV_OPERATIONAL_SEGMENT || sec->type == NV_HISTORIC_SEGMENT)) {
				memcpy(sec->uuid, data + 5, 16);
				memset(sec->tag, 0, sizeof sec->tag);
				memcpy(sec->tag, data + 21, sizeof sec->tag - 1);
				sec->change_counter = data[53] | data[54] << 8 | (uint32_t)data[55] << 16 | (uint32_t)data[56] << 24;
			}
		}
		break;
	default:
		return 0;
	}
	/* a write's answer repeats its request */
	out[0] = (unsigned char)len;
	memcpy(out + 1, data, len);
	return 1 + len;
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
	if (buffer[1] == 0x2B && bytesToWrite >= 3 && buffer[2] == 196 && h->dev.dmam) { /* its history */
		int n = adm_history_entry(h->inputs, h->registers, h->dev.revision, buffer + 3, bytesToWrite - 3, h->answer + 3);
		h->answer[1] = n > 0 ? 0x2B : 0xAB;
		h->answer[2] = n > 0 ? 196 : -n;
		h->answer_len = n > 0 ? 3 + n : 3;
	} else if (buffer[1] == 0x2B && bytesToWrite >= 3 && buffer[2] == 199 && h->dev.dmam) { /* its oscilloscope's recorded bytes */
		int n = oszi_data(&h->oszi, buffer + 3, bytesToWrite - 3, h->answer + 3);
		h->answer[1] = n > 0 ? 0x2B : 0xAB;
		h->answer[2] = n > 0 ? 199 : -n;
		h->answer_len = n > 0 ? 3 + n : 3;
	} else if (buffer[1] == 0x2B && bytesToWrite >= 3) {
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
	} else if (buffer[1] == 0x06 && bytesToWrite >= 6) { /* write single register */
		unsigned address = (buffer[2] << 8) | buffer[3], value = (buffer[4] << 8) | buffer[5];
		if (address >= REGISTERS) {
			h->answer[1] = 0x86;
			h->answer[2] = 0x02; /* illegal data address */
			h->answer_len = 3;
		} else {
			if (address == NV_TRANSACTION_REGISTER && h->registers[address] != 0 && value == 0)
				h->nv_transaction_rev++;
			h->registers[address] = value;
			if (address == (h->dev.dmam ? DMAM_RESET_REGISTER : RESET_REGISTER) && value == RESET_TO_BOOTLOADER)
				h->boot = 1;
			if (h->dev.dmam)
				oszi_command(&h->oszi, h->registers, h->inputs, address, 1);
			memcpy(h->answer + 1, buffer + 1, 5);
			h->answer_len = 6;
		}
	} else if (buffer[1] == 0x04 && !h->dev.dmam && bytesToWrite >= 6) { /* an FDH-1's input registers */
		unsigned start = (buffer[2] << 8) | buffer[3], count = (buffer[4] << 8) | buffer[5];
		h->answer[1] = 0x04;
		h->answer[2] = (unsigned char)(2 * count);
		h->answer_len = 3 + 2 * count;
		if (!input_registers(h, start, count, h->answer + 3)) {
			h->answer[1] = 0x84;
			h->answer[2] = 0x02; /* illegal data address */
			h->answer_len = 3;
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
			if (h->dev.dmam)
				oszi_command(&h->oszi, h->registers, h->inputs, start, count);
			memcpy(h->answer + 1, buffer + 1, 5);
			h->answer_len = 6;
		}
	} else if ((buffer[1] == 0x03 || buffer[1] == 0x04) && bytesToWrite >= 6) {
		unsigned start = (buffer[2] << 8) | buffer[3], count = (buffer[4] << 8) | buffer[5], i;
		uint16_t *regs = buffer[1] == 0x04 ? h->inputs : h->registers;
		if (buffer[1] == 0x04 && h->dev.dmam)
			oszi_update(&h->oszi, h->inputs);
		if (count == 0 || count > 125 || start + count > REGISTERS) {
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
