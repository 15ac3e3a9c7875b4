/* Stand-in for the oscilloscope of the ADM-like devices: the DM-AM of the USB stand-in (SiUSBXp.c
 * includes this file) and the ADM of stubs/AdmDevice (Oscilloscope.cs, through this file built as
 * libAdmOscilloscope.so beside the programs), in the registers 007's configuration gives (numbered
 * there), which their device models (010, 051 on 010) read and write through the ADM's device model
 * communication: C_OSZI_START in holding register 100
 * (segment in bits 0-1, run bit 2), the record settings in 101-106 (measurement: amplitude index
 * in bits 0-1, record length index in bits 8-15; trigger events; trigger address, 0xFFFF all;
 * trigger level, 0..255 spanning the range; pretrigger in ms, 0xFFFF automatic; trigger timeout in
 * s, 0 none), the recording's state and results in input registers 100-110 (D_OSZI_STATE, trigger
 * result, trigger address, trigger position, byte count, the measurement setting recorded with,
 * the trigger position and byte count in 32 bits, high word first, the measurement trigger
 * result) and the recorded bytes answered to MEI type 199 (offset high, low, length, scaling; an
 * extended request carries the offset in 4 more bytes, the filter flag and the additional data
 * flag): the block's offset high and low and its length, then its bytes; the additional data (22
 * bytes) is the trigger's FF bus time (1/32 ms since 1972-01-01 UTC in the first 8 of 18 bytes,
 * high byte first) and the internal master's state (enabled, primary mode, ADC correction factor:
 * none, 0).
 * The segment's bus is the device's own: no field device answers, so the link master probes the
 * node addresses 20-247 in turn, one every 2 ms since the library's first use (a probe node
 * telegram: preamble 0x55, start delimiter, frame control 0x82 (chosen here), the address, end
 * delimiter, Manchester coded at 31.25 kbit/s, +-0.25 V). A run bit written arms a recording of
 * 32768 samples (two bytes each, big-endian, 0..65535 spanning -range..+range, range half the
 * amplitude's Vpp; a sample every (record length index + 1) us): it triggers at once without
 * trigger events, on the first rise past the trigger level (input level), or at the end of a probe
 * to the trigger address (probe node) or a slot time (256 us) later (missing probe response),
 * probes only on an FF bus (C_FIELDBUS_TYPE, holding register 23, 0); other events never come on
 * this bus. The state is triggering until then (trigger timeout: timeout), recording until the
 * samples after the trigger are taken, then recorded; the pretrigger samples come before the
 * trigger (half the samples when automatic). The run bit cleared stops it: state 0, no data. The
 * 16-bit byte count is 0: the whole buffer (65536 bytes, the 32-bit count), more than it holds. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/time.h>

#define OSZI_START 100
#define OSZI_MEASUREMENT 101
#define OSZI_TRIGGER_EVENT 102
#define OSZI_TRIGGER_ADDRESS 103
#define OSZI_TRIGGER_LEVEL 104
#define OSZI_PRETRIGGER 105
#define OSZI_TIMEOUT 106
#define OSZI_FIELDBUS_TYPE 23
#define OSZI_STATE 100 /* input registers from here: state, results */
#define OSZI_RUN_BIT 4
#define OSZI_PROBE_NODE 0x0002
#define OSZI_MISSING_PROBE_RESPONSE 0x0020
#define OSZI_INPUT_LEVEL 0x8000
#define OSZI_SAMPLES 32768
#define OSZI_TELEGRAM_SYMBOLS 40
#define OSZI_BIT_TIME 32.0
#define OSZI_PROBE_INTERVAL 2000.0
#define OSZI_SLOT_TIME 256.0
#define OSZI_SIGNAL_VOLTS 0.25
#define OSZI_NEVER 1e300
#define OSZI_ADDITIONAL_DATA 22
#define OSZI_LARGEST_BLOCK 250 /* the largest block the device's answer buffer (LINE_LEN) holds */

static const double oszi_amplitude_vpp[] = { 0.625, 1.25, 2.29, 4.0 };

/* A recording of a device: its times in us since the bus's start. */
typedef struct {
	int armed, recorded;
	double started, trigger, first_sample, sample_time, range, timeout;
	uint16_t result, address, measurement;
	int pretrigger;
	unsigned char data[2 * OSZI_SAMPLES];
} oszi_recording;

static double oszi_bus_start; /* unix time in us of the bus's start */

static double oszi_unix_us(void)
{
	struct timeval tv;
	gettimeofday(&tv, NULL);
	return tv.tv_sec * 1e6 + tv.tv_usec;
}

/* A new recording, not armed (the ADM stand-in's, one a device). */
oszi_recording *oszi_new(void)
{
	return calloc(1, sizeof(oszi_recording));
}

static double oszi_now(void)
{
	if (oszi_bus_start == 0)
		oszi_bus_start = oszi_unix_us();
	return oszi_unix_us() - oszi_bus_start;
}

/* The probed address of the telegram of the probe cycle. */
static int oszi_probed_address(long long cycle)
{
	return 20 + (int)(cycle % 228);
}

/* The bus signal at the time (us): the telegram of its probe cycle, then quiet. */
static double oszi_bus_signal(double time)
{
	long long cycle;
	double phase;
	int symbol, first_half, address, i;
	char bits[OSZI_TELEGRAM_SYMBOLS + 1];
	if (time < 0)
		return 0;
	cycle = (long long)(time / OSZI_PROBE_INTERVAL);
	phase = time - cycle * OSZI_PROBE_INTERVAL;
	symbol = (int)(phase / OSZI_BIT_TIME);
	if (symbol >= OSZI_TELEGRAM_SYMBOLS)
		return 0;
	/* '1'/'0' Manchester (high then low / low then high), '+'/'-' the delimiters' N+/N- */
	memcpy(bits, "01010101" "1+-10-+0" "10000010" "xxxxxxxx" "1+-+-101", sizeof bits);
	address = oszi_probed_address(cycle);
	for (i = 0; i < 8; i++)
		bits[24 + i] = address & (0x80 >> i) ? '1' : '0';
	first_half = phase - symbol * OSZI_BIT_TIME < OSZI_BIT_TIME / 2;
	switch (bits[symbol]) {
	case '+': return OSZI_SIGNAL_VOLTS;
	case '-': return -OSZI_SIGNAL_VOLTS;
	case '1': return first_half ? OSZI_SIGNAL_VOLTS : -OSZI_SIGNAL_VOLTS;
	default: return first_half ? -OSZI_SIGNAL_VOLTS : OSZI_SIGNAL_VOLTS;
	}
}

/* The first trigger at or after the start by the events set (OSZI_NEVER where none comes), with
 * its result and address. */
static void oszi_find_trigger(oszi_recording *r, const uint16_t *holding)
{
	uint16_t events = holding[OSZI_TRIGGER_EVENT], address = holding[OSZI_TRIGGER_ADDRESS];
	if (events == 0) {
		r->trigger = r->started;
		return;
	}
	if (events & OSZI_INPUT_LEVEL) {
		double level = ((holding[OSZI_TRIGGER_LEVEL] & 0xFF) / 255.0 * 2 - 1) * r->range, t;
		for (t = r->started; t < r->started + 2 * OSZI_PROBE_INTERVAL && t < r->trigger; t++) {
			if (oszi_bus_signal(t) > level && oszi_bus_signal(t - 1) <= level) {
				r->trigger = t;
				r->result = OSZI_INPUT_LEVEL;
			}
		}
	}
	if ((events & (OSZI_PROBE_NODE | OSZI_MISSING_PROBE_RESPONSE)) && holding[OSZI_FIELDBUS_TYPE] == 0) {
		long long first = (long long)(r->started / OSZI_PROBE_INTERVAL), cycle;
		for (cycle = first * OSZI_PROBE_INTERVAL < r->started ? first + 1 : first; cycle < first + 230; cycle++) {
			double end = cycle * OSZI_PROBE_INTERVAL + OSZI_TELEGRAM_SYMBOLS * OSZI_BIT_TIME;
			uint16_t result = events & OSZI_PROBE_NODE ? OSZI_PROBE_NODE : OSZI_MISSING_PROBE_RESPONSE;
			if (address != 0xFFFF && address != oszi_probed_address(cycle))
				continue;
			if (result == OSZI_MISSING_PROBE_RESPONSE)
				end += OSZI_SLOT_TIME;
			if (end < r->trigger) {
				r->trigger = end;
				r->result = result;
				r->address = (uint16_t)oszi_probed_address(cycle);
			}
			break;
		}
	}
}

/* A write of the device's holding registers start..start+count-1: a run bit written arms a new
 * recording with the settings as they are, a run bit cleared stops the recording. */
void oszi_command(oszi_recording *r, const uint16_t *holding, uint16_t *input, unsigned start, unsigned count)
{
	uint16_t measurement = holding[OSZI_MEASUREMENT];
	double pretrigger;
	if (start > OSZI_START || start + count <= OSZI_START)
		return;
	r->armed = r->recorded = 0;
	input[OSZI_STATE] = 0;
	if (!(holding[OSZI_START] & OSZI_RUN_BIT))
		return;
	r->started = oszi_now();
	r->trigger = OSZI_NEVER;
	r->result = r->address = 0;
	r->measurement = measurement;
	r->sample_time = (measurement >> 8) + 1;
	r->range = oszi_amplitude_vpp[measurement & 3] / 2;
	r->timeout = holding[OSZI_TIMEOUT] == 0 ? OSZI_NEVER : holding[OSZI_TIMEOUT] * 1e6;
	oszi_find_trigger(r, holding);
	pretrigger = holding[OSZI_PRETRIGGER] * 1000 / r->sample_time;
	r->pretrigger = holding[OSZI_PRETRIGGER] == 0xFFFF ? OSZI_SAMPLES / 2 : pretrigger < OSZI_SAMPLES - 1 ? (int)pretrigger : OSZI_SAMPLES - 1;
	r->first_sample = r->trigger - r->pretrigger * r->sample_time;
	r->armed = 1;
	input[OSZI_STATE] = 1;
}

/* Puts the state of the device's recording as it is now into its input registers, and its results
 * and samples once recorded. */
void oszi_update(oszi_recording *r, uint16_t *input)
{
	double now = oszi_now();
	int i;
	if (!r->armed || r->recorded || input[OSZI_STATE] == 4)
		return;
	if (now < r->trigger) {
		input[OSZI_STATE] = now - r->started > r->timeout ? 4 : 1;
		return;
	}
	if (now < r->first_sample + OSZI_SAMPLES * r->sample_time) {
		input[OSZI_STATE] = 2;
		return;
	}
	for (i = 0; i < OSZI_SAMPLES; i++) {
		double v = oszi_bus_signal(r->first_sample + i * r->sample_time), scaled;
		long raw;
		v = v < -r->range ? -r->range : v > r->range ? r->range : v;
		scaled = (v / r->range + 1) * 32768;
		raw = (long)(scaled + 0.5);
		raw = raw > 65535 ? 65535 : raw;
		r->data[2 * i] = (unsigned char)(raw >> 8);
		r->data[2 * i + 1] = (unsigned char)raw;
	}
	r->recorded = 1;
	input[OSZI_STATE + 1] = r->result;
	input[OSZI_STATE + 2] = r->address;
	input[OSZI_STATE + 3] = (uint16_t)r->pretrigger;
	input[OSZI_STATE + 4] = 0;
	input[OSZI_STATE + 5] = r->measurement;
	input[OSZI_STATE + 6] = 0;
	input[OSZI_STATE + 7] = (uint16_t)r->pretrigger;
	input[OSZI_STATE + 8] = (uint16_t)(sizeof r->data >> 16);
	input[OSZI_STATE + 9] = (uint16_t)sizeof r->data;
	input[OSZI_STATE + 10] = 0;
	input[OSZI_STATE] = 3;
}

/* A block of the recorded bytes (MEI type 199; mei the request's data): writes the answer data to
 * out and returns its length, or the MODBUS exception code, negative: illegal data value (3) for a
 * short request, illegal data address (2) for an offset past the recorded bytes or any block while
 * nothing is recorded. */
int oszi_data(const oszi_recording *r, const unsigned char *mei, unsigned len, unsigned char *out)
{
	unsigned char additional[OSZI_ADDITIONAL_DATA];
	const unsigned char *data = r->recorded ? r->data : NULL;
	unsigned size = sizeof r->data, offset, length, i;
	if (len < 4)
		return -3;
	offset = len >= 10 ? (unsigned)mei[4] << 24 | mei[5] << 16 | mei[6] << 8 | mei[7] : (unsigned)(mei[0] << 8 | mei[1]);
	length = mei[2];
	if (data != NULL && len >= 10 && mei[9] != 0) {
		/* the additional data: the trigger's bus time, no internal master */
		uint64_t bus_time = (uint64_t)((oszi_bus_start / 1000 - 63072000000.0 + r->trigger / 1000) * 32);
		memset(additional, 0, sizeof additional);
		for (i = 0; i < 8; i++)
			additional[i] = (unsigned char)(bus_time >> (56 - 8 * i));
		data = additional;
		size = sizeof additional;
		offset = 0;
		length = size;
	}
	if (data == NULL || offset >= size)
		return -2;
	if (length > size - offset)
		length = size - offset;
	if (length > OSZI_LARGEST_BLOCK)
		length = OSZI_LARGEST_BLOCK;
	out[0] = mei[0];
	out[1] = mei[1];
	out[2] = (unsigned char)length;
	memcpy(out + 3, data + offset, length);
	return 3 + length;
}
