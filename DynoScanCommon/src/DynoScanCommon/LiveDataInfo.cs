using System;
using System.Globalization;
using DynoScanStrings;

namespace DynoScanCommon
{
	/// <summary>
	/// What a data source is: its name, units, range, precision and, for a PID, the request that
	/// reads it and how its value is taken from the reply (bitOffset and bitLength count bits of
	/// the data bytes after the service and PID, the first byte's most significant bit first;
	/// value = raw * scale + offset, metric).
	///
	/// Names and units come from the string tables: the standard PIDs from PidNames, MetricUnits
	/// and EnglishUnits keyed by the PID in decimal ("12" for PID 0C), the second value of a PID
	/// from SubPidNames, SubMetricUnits and SubEnglishUnits keyed "pid-subId" ("20-1" for the
	/// fuel trim of PID 14); derived values, GPS, analog and digital inputs from their tables keyed
	/// by id. A unit a table lacks is shown as the symbol below.
	/// </summary>
	public partial class LiveDataInfo
	{
		public LiveDataInfo()
		{
			name = "";
			nameShort = "";
			english = new English();
			metric = new Metric();
			metric.obdSendMsg = new byte[8];
		}

		/// <summary>One value: PID (or item id), sub-value, bits, scaling, range, precision and
		/// metric unit symbol.</summary>
		class Def
		{
			public ushort id;
			public byte sub, bitOffset, bitLength, precision;
			public float scale, offset, min, max;
			public string unit;

			public Def(ushort id, byte sub, byte bitOffset, byte bitLength, float scale, float offset, float min, float max, byte precision, string unit)
			{
				this.id = id; this.sub = sub; this.bitOffset = bitOffset; this.bitLength = bitLength;
				this.scale = scale; this.offset = offset; this.min = min; this.max = max;
				this.precision = precision; this.unit = unit;
			}
		}

		static Def Percent(ushort pid) { return new Def(pid, 0, 0, 8, 100f / 255f, 0, 0, 100, 1, "%"); }
		static Def Temp(ushort pid) { return new Def(pid, 0, 0, 8, 1, -40, -40, 215, 0, "\u00b0C"); }
		static Def Trim(ushort pid, byte sub) { return new Def(pid, sub, (byte)(8 * sub), 8, 100f / 128f, -100, -100, 99.2f, 1, "%"); }
		static Def Word(ushort pid, float scale, float offset, float max, byte precision, string unit) { return new Def(pid, 0, 0, 16, scale, offset, offset, max, precision, unit); }
		static Def Lambda(ushort pid) { return new Def(pid, 0, 0, 16, 2f / 65536f, 0, 0, 2, 3, "lambda"); }

		/// <summary>The standard mode 01 (and mode 02 freeze-frame) PIDs of SAE J1979.</summary>
		static readonly Def[] pids = BuildPids();

		static Def[] BuildPids()
		{
			System.Collections.ArrayList d = new System.Collections.ArrayList();
			d.Add(Percent(0x04));
			d.Add(Temp(0x05));
			for (ushort pid = 0x06; pid <= 0x09; pid++) { d.Add(Trim(pid, 0)); d.Add(Trim(pid, 1)); }
			d.Add(new Def(0x0A, 0, 0, 8, 3, 0, 0, 765, 0, "kPa"));
			d.Add(new Def(0x0B, 0, 0, 8, 1, 0, 0, 255, 0, "kPa"));
			d.Add(Word(0x0C, 0.25f, 0, 10000, 0, "rpm"));
			d.Add(new Def(0x0D, 0, 0, 8, 1, 0, 0, 255, 0, "km/h"));
			d.Add(new Def(0x0E, 0, 0, 8, 0.5f, -64, -64, 63.5f, 1, "\u00b0"));
			d.Add(Temp(0x0F));
			d.Add(Word(0x10, 0.01f, 0, 655.35f, 2, "g/s"));
			d.Add(Percent(0x11));
			for (ushort pid = 0x14; pid <= 0x1B; pid++)
			{
				d.Add(new Def(pid, 0, 0, 8, 0.005f, 0, 0, 1.275f, 3, "V"));
				d.Add(Trim(pid, 1));
			}
			d.Add(Word(0x1F, 1, 0, 65535, 0, "s"));
			d.Add(Word(0x21, 1, 0, 65535, 0, "km"));
			d.Add(Word(0x22, 0.079f, 0, 5177.27f, 1, "kPa"));
			d.Add(Word(0x23, 10, 0, 655350, 0, "kPa"));
			for (ushort pid = 0x24; pid <= 0x2B; pid++)
			{
				d.Add(Lambda(pid));
				d.Add(new Def(pid, 1, 16, 16, 8f / 65536f, 0, 0, 8, 3, "V"));
			}
			d.Add(Percent(0x2C));
			d.Add(new Def(0x2D, 0, 0, 8, 100f / 128f, -100, -100, 99.2f, 1, "%"));
			d.Add(Percent(0x2E));
			d.Add(Percent(0x2F));
			d.Add(new Def(0x30, 0, 0, 8, 1, 0, 0, 255, 0, "count"));
			d.Add(Word(0x31, 1, 0, 65535, 0, "km"));
			d.Add(new Def(0x33, 0, 0, 8, 1, 0, 0, 255, 0, "kPa"));
			for (ushort pid = 0x34; pid <= 0x3B; pid++)
			{
				d.Add(Lambda(pid));
				d.Add(new Def(pid, 1, 16, 16, 1f / 256f, -128, -128, 128, 2, "mA"));
			}
			for (ushort pid = 0x3C; pid <= 0x3F; pid++)
				d.Add(Word(pid, 0.1f, -40, 6513.5f, 1, "\u00b0C"));
			d.Add(Word(0x42, 0.001f, 0, 65.535f, 3, "V"));
			d.Add(Word(0x43, 100f / 255f, 0, 25700, 1, "%"));
			d.Add(Lambda(0x44));
			d.Add(Percent(0x45));
			d.Add(Temp(0x46));
			for (ushort pid = 0x47; pid <= 0x4C; pid++)
				d.Add(Percent(pid));
			d.Add(Word(0x4D, 1, 0, 65535, 0, "min"));
			d.Add(Word(0x4E, 1, 0, 65535, 0, "min"));
			d.Add(Percent(0x52));
			d.Add(Word(0x53, 0.005f, 0, 327.675f, 3, "kPa"));
			for (ushort pid = 0x55; pid <= 0x58; pid++) { d.Add(Trim(pid, 0)); d.Add(Trim(pid, 1)); }
			d.Add(Word(0x59, 10, 0, 655350, 0, "kPa"));
			d.Add(Percent(0x5A));
			d.Add(Percent(0x5B));
			d.Add(new Def(0x5C, 0, 0, 8, 1, -40, -40, 210, 0, "\u00b0C"));
			d.Add(Word(0x5D, 1f / 128f, -210, 301.992f, 2, "\u00b0"));
			d.Add(Word(0x5E, 0.05f, 0, 3212.75f, 2, "L/h"));
			d.Add(new Def(0x61, 0, 0, 8, 1, -125, -125, 130, 0, "%"));
			d.Add(new Def(0x62, 0, 0, 8, 1, -125, -125, 130, 0, "%"));
			d.Add(Word(0x63, 1, 0, 65535, 0, "Nm"));
			return (Def[])d.ToArray(typeof(Def));
		}

		/// <summary>The values the sampler derives from PIDs (by id): boost, instant and average
		/// fuel economy, fuel used, fuel cost, fuel flow rate, trip distance, horsepower, torque,
		/// gear ratio, acceleration.</summary>
		static readonly Def[] derived = {
			new Def(0, 0, 0, 0, 1, 0, -100, 250, 0, "kPa"),
			new Def(1, 0, 0, 0, 1, 0, 0, 30, 1, "L/100km"),
			new Def(2, 0, 0, 0, 1, 0, 0, 30, 1, "L/100km"),
			new Def(3, 0, 0, 0, 1, 0, 0, 100, 2, "L"),
			new Def(4, 0, 0, 0, 1, 0, 0, 100, 2, "$"),
			new Def(5, 0, 0, 0, 1, 0, 0, 100, 2, "L/h"),
			new Def(6, 0, 0, 0, 1, 0, 0, 1000, 1, "km"),
			new Def(7, 0, 0, 0, 1, 0, 0, 500, 1, "kW"),
			new Def(8, 0, 0, 0, 1, 0, 0, 1000, 0, "Nm"),
			new Def(9, 0, 0, 0, 1, 0, 0, 20, 2, ":1"),
			new Def(10, 0, 0, 0, 1, 0, -2, 2, 2, "g"),
		};

		/// <summary>GPS values (by id): latitude, longitude, altitude, speed, heading.</summary>
		static readonly Def[] gps = {
			new Def(0, 0, 0, 0, 1, 0, -90, 90, 6, "\u00b0"),
			new Def(1, 0, 0, 0, 1, 0, -180, 180, 6, "\u00b0"),
			new Def(2, 0, 0, 0, 1, 0, -500, 9000, 0, "m"),
			new Def(3, 0, 0, 0, 1, 0, 0, 300, 0, "km/h"),
			new Def(4, 0, 0, 0, 1, 0, 0, 360, 0, "\u00b0"),
		};

		/// <summary>Metric unit, English unit, factor and offset of each conversion; "inverse"
		/// conversions divide the factor by the value (fuel consumption to fuel economy).</summary>
		static readonly string[] conversionUnits = {
			"\u00b0C", "\u00b0F", "kPa", "psi", "kPa", "inHg", "km/h", "mph", "g/s", "lb/min", "km", "mi", "Pa", "inH2O",
			"L/h", "gal/h", "Nm", "lb-ft", "L", "gal", "kW", "hp", "m", "ft", "L/100km", "mpg" };
		static readonly double[] conversionFactors = {
			1.8, 0.145037738, 0.295299831, 0.621371192, 0.132277357, 0.621371192, 0.00401463,
			0.264172052, 0.737562149, 0.264172052, 1.34102209, 3.2808399, 235.214583 };

		/// <summary>The conversion from metric to English of this value.</summary>
		double factor = 1, add = 0;
		bool inverse;

		public Boolean Create(DataSource dataSource, Vehicle.Make make, InterfaceType interfaceType)
		{
			english.valid = false;
			string id;
			switch (dataSource.type)
			{
				case DataSourceType.OBD_PID:
					if (dataSource.mode != 1 && dataSource.mode != 2)
						return false;
					foreach (Def def in pids)
					{
						if (def.id != dataSource.id || def.sub != dataSource.subId)
							continue;
						if (def.sub == 1 && def.id <= 0x09 && !Module.bfx)
							return false;
						string key = def.sub == 0 ? def.id.ToString() : def.id + "-" + def.sub;
						Fill(def, def.sub == 0 ? PidNames.GetString(key) : SubPidNames.GetString(key),
							def.sub == 0 ? MetricUnits.GetString(key) : SubMetricUnits.GetString(key),
							def.sub == 0 ? EnglishUnits.GetString(key) : SubEnglishUnits.GetString(key));
						metric.obdSendMsg[0] = dataSource.mode;
						metric.obdSendMsg[1] = (byte)def.id;
						metric.obdSendMsgLen = dataSource.mode == 2 ? 3 : 2;
						return true;
					}
					return false;

				case DataSourceType.DERIVED_VALUE:
					if (dataSource.id >= derived.Length)
						return false;
					id = dataSource.id.ToString();
					Fill(derived[dataSource.id], DerivedValueNames.GetString(id), DerivedValueMetricUnits.GetString(id), DerivedValueEnglishUnits.GetString(id));
					return true;

				case DataSourceType.ANALOG_IN:
					Fill(new Def(0, 0, 0, 0, 1, 0, 0, 5, 2, "V"), AnalogInNames.GetString(dataSource.id.ToString()), AnalogInMetricUnits.GetString(dataSource.id.ToString()), null);
					return true;

				case DataSourceType.DIGITAL_IN:
					Fill(new Def(0, 0, 0, 0, 1, 0, 0, 1, 0, "on/off"), DigitalInNames.GetString(dataSource.id.ToString()), DigitalInMetricUnits.GetString(dataSource.id.ToString()), null);
					return true;

				case DataSourceType.GPS:
				case DataSourceType.GPS_POSITION:
					if (dataSource.id >= gps.Length)
						return false;
					id = dataSource.id.ToString();
					Fill(gps[dataSource.id], GpsNames.GetString(id), GpsMetricUnits.GetString(id), GpsEnglishUnits.GetString(id));
					return true;

				case DataSourceType.ACCELERATION:
					if (dataSource.id > (uint)AccelerationType.ACCEL_Z_AXIS)
						return false;
					Fill(new Def(0, 0, 0, 0, 1, 0, -2, 2, 2, "g"), Strings.GetString("IDS_ACCELERATION") + " " + "XYZ"[(int)dataSource.id], null, null);
					return true;

				case DataSourceType.FORMULA:
					foreach (Formula formula in SupportedFormulas.LiveDataFile.FormulaCollection)
					{
						if (formula.Parameter == null || formula.Parameter.Source != dataSource)
							continue;
						name = nameShort = formula.Name;
						metric.units = formula.Units;
						metric.strMax = formula.Max;
						metric.strMin = formula.Min;
						metric.floatMax = System.Convert.ToSingle(formula.Max);
						metric.floatMin = System.Convert.ToSingle(formula.Min);
						metric.scale = formula.Scale;
						metric.offset = formula.Offset;
						return true;
					}
					return false;

				case DataSourceType.RAW_PID_BUILDER:
					return GetRawPidBuilderLiveDataInfo((int)dataSource.id, this);
			}
			return false;
		}

		void Fill(Def def, string tableName, string metricUnits, string englishUnitsName)
		{
			name = nameShort = tableName != null ? tableName : "";
			metric.units = metricUnits != null ? metricUnits : def.unit;
			metric.floatMax = def.max;
			metric.floatMin = def.min;
			metric.precision = def.precision;
			metric.strMax = def.max.ToString("F" + def.precision, CultureInfo.InvariantCulture);
			metric.strMin = def.min.ToString("F" + def.precision, CultureInfo.InvariantCulture);
			metric.bitOffset = def.bitOffset;
			metric.bitLength = def.bitLength;
			metric.scale = def.scale;
			metric.offset = def.offset;
			int pair = -1;
			for (int i = 0; i < conversionUnits.Length && pair < 0; i += 2)
			{
				if (conversionUnits[i] == metric.units && (englishUnitsName == null || conversionUnits[i + 1] == englishUnitsName))
					pair = i;
			}
			english.valid = pair >= 0;
			if (!english.valid)
			{
				// Units with no English form read the same in both systems.
				english.units = metric.units;
				english.precision = metric.precision;
				english.floatMin = metric.floatMin;
				english.floatMax = metric.floatMax;
				english.strMin = metric.strMin;
				english.strMax = metric.strMax;
				return;
			}
			factor = conversionFactors[pair / 2];
			add = pair == 0 ? 32 : 0;
			inverse = conversionUnits[pair] == "L/100km";
			english.units = conversionUnits[pair + 1];
			english.precision = def.precision + (factor < 0.5 ? 1 : 0);
			english.floatMin = inverse ? 0 : ToEnglish(def.min);
			english.floatMax = inverse ? 100 : ToEnglish(def.max);
			english.strMax = english.floatMax.ToString("F" + english.precision, CultureInfo.InvariantCulture);
			english.strMin = english.floatMin.ToString("F" + english.precision, CultureInfo.InvariantCulture);
		}

		/// <summary>A metric value of this data source in English units.</summary>
		public float ToEnglish(float value)
		{
			if (inverse)
				return value == 0 ? 0 : (float)(factor / value);
			return (float)(value * factor + add);
		}

		/// <summary>An English value of this data source in metric units.</summary>
		public float ToMetric(float value)
		{
			if (inverse)
				return value == 0 ? 0 : (float)(factor / value);
			return (float)((value - add) / factor);
		}

		/// <summary>Takes this value from the data bytes of a reply, starting at data[start] (the
		/// byte after the PID for a standard PID), into liveData as a metric value. False when
		/// the reply is too short.</summary>
		public bool Decode(byte[] data, int start, LiveData liveData)
		{
			int first = start + metric.bitOffset / 8;
			int last = start + (metric.bitOffset + metric.bitLength - 1) / 8;
			if (metric.bitLength <= 0 || metric.bitLength > 32 || first < 0 || last >= data.Length)
				return false;
			ulong bits = 0;
			for (int i = first; i <= last; i++)
				bits = (bits << 8) | data[i];
			int unused = (last - first + 1) * 8 - metric.bitOffset % 8 - metric.bitLength;
			ulong raw = (bits >> unused) & ((1UL << metric.bitLength) - 1);
			liveData.valueFloat = raw * metric.scale + metric.offset;
			liveData.valueStr = liveData.valueFloat.ToString("F" + metric.precision, CultureInfo.InvariantCulture);
			liveData.metric = true;
			return true;
		}

		public static int GetRawPidBuilderLiveDataInfoCnt()
		{
			return Unmanaged.GetRawPidBuilderLiveDataInfoCnt();
		}

		/// <summary>Copies the index-th PID-builder entry into liveDataInfo; false when there is none.</summary>
		public static unsafe bool GetRawPidBuilderLiveDataInfo(int index, LiveDataInfo liveDataInfo)
		{
			Unmanaged.LiveDataInfo* info = Unmanaged.GetRawPidBuilderLiveDataInfo(index);
			if (info == null)
				return false;
			Convert(info, liveDataInfo);
			return true;
		}
	}
}
