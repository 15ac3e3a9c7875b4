/* Stand-in for the history of the ADM-like devices (the ADM of stubs/AdmDevice, HistoryData.cs,
 * and the DM-AM of the USB stand-in, stubs/SiUSBXp, which includes this file), built as
 * libAdmHistory.so for the ADM stand-in: the answer to the read history data request (43, MEI
 * type 196, a number chosen here: the device's is not in the repository), made from the device's
 * own registers. The device has the entries 0 to its last history index (input register 25,
 * D_LAST_HISTORY_INDEX); each entry is made from its state as it is now, in the layout of history
 * revision 4 (big-endian): the system record (index, reboot flag of entry 0, revision, software
 * revision, actual time from input registers 16/17, supply voltages from input registers 0 and 1,
 * last time sync from 28/29, temperature from 33), the segment record (H1 enable from the
 * segment's holding register 0, module type A 1, voltage and current from its input registers 0
 * and 17; a segment's registers start at 4096 times its number) and the node records (none live:
 * all 0, no node). The request (5 bytes: index high, low, segment (0 the system, 1-4 a segment),
 * node (from 1), count) is echoed before 104 data bytes (8 node records of 13, the largest
 * answer): the records asked for, then 0. */
#include <stdint.h>
#include <string.h>

#define HISTORY_DATA_LENGTH 104
#define SEGMENT_MODULE_TYPE 1 /* the module type the segments have (module A; none as B) */

static unsigned history_word(unsigned char *out, uint16_t value)
{
	out[0] = value >> 8;
	out[1] = value & 0xFF;
	return 2;
}

/* Writes the answer data (the echoed request and the 104 data bytes) to out and returns its
 * length, or the MODBUS exception code, negative: illegal data value (3) for a request not
 * understood, illegal data address (2) for an entry past the last index. */
int adm_history_entry(const uint16_t *inputs, const uint16_t *holding, const char *revision,
	const unsigned char *mei, unsigned len, unsigned char *out)
{
	unsigned index, n = 5, segment;
	if (len < 5 || mei[2] > 4)
		return -3;
	index = mei[0] << 8 | mei[1];
	if (index > inputs[25])
		return -2;
	memset(out, 0, 5 + HISTORY_DATA_LENGTH);
	memcpy(out, mei, 5);
	if (mei[2] == 0) {
		n += history_word(out + n, index);
		out[n++] = index == 0;
		out[n++] = 4;
		strncpy((char *)out + n, revision, 16);
		n += 16;
		n += history_word(out + n, inputs[16]);
		n += history_word(out + n, inputs[17]);
		n += 5;
		n += history_word(out + n, inputs[0]);
		n += history_word(out + n, inputs[1]);
		n += history_word(out + n, inputs[28]);
		n += history_word(out + n, inputs[29]);
		history_word(out + n, inputs[33]);
	} else if (mei[3] == 0) {
		segment = 4096 * mei[2];
		out[n++] = holding[segment] != 0;
		out[n] = SEGMENT_MODULE_TYPE;
		n += 4;
		n += history_word(out + n, inputs[segment]);
		history_word(out + n, inputs[segment + 17]);
	}
	return 5 + HISTORY_DATA_LENGTH;
}
