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
		CPList.Node* node = (CPList.Node*)@new((uint)sizeof(CPList.Node));
		node->item = info;
		CPList.Node** link = &pidBuilder->head;
		while (*link != null)
			link = &(*link)->next;
		*link = node;
		pidBuilder->count++;
	}

	/// <summary>Deletes every PID-builder entry.</summary>
	public static void fvy()
	{
		if (pidBuilder == null)
			return;
		while (pidBuilder->head != null)
		{
			CPList.Node* n = pidBuilder->head;
			pidBuilder->head = n->next;
			delete(n->item);
			delete(n);
		}
		pidBuilder->count = 0;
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
		CPList.Node* n = list == null || index < 0 ? null : list->head;
		for (int i = 0; n != null && i < index; i++)
			n = n->next;
		return n == null ? null : (LiveDataInfo*)n->item;
	}
}
