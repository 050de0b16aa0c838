using System;
using System.Collections;
using System.Globalization;

namespace DynoScanCommon
{
	/// <summary>
	/// What every parsed or recorded record carries: where it came from and when it arrived
	/// (milliseconds, or the tick count of the recording).
	/// </summary>
	public class LogData
	{
		public DataSource dataSource;
		public uint recvTime;

		public LogData()
		{
			dataSource = new DataSource();
		}

		/// <summary>Reads the 16-byte native header (data source, receive time).</summary>
		unsafe public static void Convert(Unmanaged.LogData* s, LogData d)
		{
			d.dataSource = new DataSource((DataSourceType)s->dataSource.type, s->dataSource.mode, s->dataSource.id, s->dataSource.subId);
			d.recvTime = s->recvTime;
		}
	}

	/// <summary>
	/// One live value: the number and its text, in metric or English units. Values arrive
	/// metric; ToEnglish and ToMetric convert in place through the LiveDataInfo of the data
	/// source (a data source with no English units stays metric).
	/// </summary>
	public class LiveData : LogData
	{
		public string valueStr;
		public float valueFloat;
		public bool metric;

		public LiveData()
		{
			valueStr = "";
			metric = true;
		}

		public void ToEnglish()
		{
			if (!metric)
				return;
			LiveDataInfo info = new LiveDataInfo();
			if (info.Create(dataSource))
				ToEnglish(info);
		}

		/// <summary>ToEnglish with the data source's LiveDataInfo already made.</summary>
		internal void ToEnglish(LiveDataInfo info)
		{
			if (metric && info.english.valid)
			{
				Set(info.ToEnglish(valueFloat), info.english.precision);
				metric = false;
			}
		}

		public void ToMetric()
		{
			if (metric)
				return;
			LiveDataInfo info = new LiveDataInfo();
			if (!info.Create(dataSource) || !info.english.valid)
				return;
			Set(info.ToMetric(valueFloat), info.metric.precision);
			metric = true;
		}

		void Set(float value, int precision)
		{
			valueFloat = value;
			valueStr = value.ToString("F" + precision, CultureInfo.InvariantCulture);
		}
	}

	public class LiveDataCollection : CollectionBase
	{
		public int Add(LiveData data)
		{
			return List.Add(data);
		}

		public int IndexOf(LiveData data)
		{
			return List.IndexOf(data);
		}

		[System.Runtime.CompilerServices.IndexerName("Indexer")]
		public LiveData this[int idx] { get { return (LiveData)List[idx]; } }
	}
}
