using System;
using DynoC2cli;

/// <summary>
/// The PID-builder entries: native LiveDataInfo records (see Unmanaged.LiveDataInfo) that the
/// sampler and the parameter lists read by index.
/// </summary>
public static unsafe partial class Module
{
	static CPList* pidBuilder;

	/// <summary>Appends a PID-builder entry and takes ownership of it.</summary>
	public static void fvx(Unmanaged.LiveDataInfo* info)
	{
		if (pidBuilder == null)
			pidBuilder = (CPList*)@new(16);
		Append(pidBuilder, info);
	}

	/// <summary>Deletes every PID-builder entry.</summary>
	public static void fvy()
	{
		if (pidBuilder != null)
			Clear(pidBuilder);
	}

	internal static CPList* PidBuilderList()
	{
		return pidBuilder;
	}
}

public static unsafe partial class Unmanaged
{
	/// <summary>Number of PID-builder entries.</summary>
	public static int GetRawPidBuilderLiveDataInfoCnt()
	{
		CPList* list = Module.PidBuilderList();
		return list == null ? 0 : list->count;
	}

	/// <summary>The PID-builder entry at index, or null.</summary>
	public static LiveDataInfo* GetRawPidBuilderLiveDataInfo(int index)
	{
		CPList* list = Module.PidBuilderList();
		return list == null || index < 0 ? null : (LiveDataInfo*)Module.ItemAt(list, index);
	}
}
