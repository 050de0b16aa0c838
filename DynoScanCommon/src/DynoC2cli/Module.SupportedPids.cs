using System;
using System.Runtime.InteropServices;
using DynoC2cli;

namespace DynoC2cli
{
	/// <summary>A singly linked list of native items, 16 bytes: head node, iterator position,
	/// count. Each node holds an item pointer and the next node.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	public unsafe struct CPList
	{
		[FieldOffset(0)] public Node* head;
		[FieldOffset(8)] public int position;
		[FieldOffset(12)] public int count;

		public struct Node
		{
			public void* item;
			public Node* next;
		}
	}
}

/// <summary>
/// The supported-PID lists: per mode and ECU a SupportedPidBitfields whose eight 32-bit bitmaps
/// mark PIDs 01-20, 21-40 ... E1-100, the most significant bit first (the layout of a
/// "41 00 BE 1F A8 13" reply).
/// </summary>
public static unsafe partial class Module
{
	static Unmanaged.SupportedPids* live;

	/// <summary>The list the vehicle detection fills (SupportedPids.Live).</summary>
	public static Unmanaged.SupportedPids* fmo()
	{
		if (live == null)
			live = fmp((Unmanaged.SupportedPids*)@new(16));
		return live;
	}

	/// <summary>Constructs an empty list.</summary>
	public static Unmanaged.SupportedPids* fmp(Unmanaged.SupportedPids* p)
	{
		p->list.head = null;
		p->list.position = 0;
		p->list.count = 0;
		return p;
	}

	/// <summary>Constructs an empty bitfield for mode 01, ECU 0.</summary>
	public static Unmanaged.SupportedPidBitfields* fjk(Unmanaged.SupportedPidBitfields* b)
	{
		Zero((byte*)b, 42);
		b->mode = 0x01;
		return b;
	}

	/// <summary>The entry at index, or null.</summary>
	public static Unmanaged.SupportedPidBitfields* fms(Unmanaged.SupportedPids* p, int index)
	{
		return (Unmanaged.SupportedPidBitfields*)ItemAt(&p->list, index);
	}

	/// <summary>How many distinct PIDs of the mode any ECU supports.</summary>
	public static int fna(Unmanaged.SupportedPids* p, byte mode)
	{
		int count = 0;
		for (int g = 0; g < DynoScanCommon.SupportedPidBitfields.MANAGED_MAX_PID_GROUPS; g++)
		{
			uint bits = 0;
			for (CPList.Node* n = p->list.head; n != null; n = n->next)
			{
				Unmanaged.SupportedPidBitfields* b = (Unmanaged.SupportedPidBitfields*)n->item;
				if (b->mode == mode)
					bits |= b->PIDs[g];
			}
			for (; bits != 0; bits &= bits - 1)
				count++;
		}
		return count;
	}

	/// <summary>Adds a list of PIDs of the mode (ECU 0) and takes over the list's buffer.</summary>
	public static void fmv(Unmanaged.SupportedPids* p, byte mode, ushort* pids, int count)
	{
		Unmanaged.SupportedPidBitfields* b = Find(p, mode, 0, true);
		for (int i = 0; i < count; i++)
		{
			fmz(b->PIDs, pids[i]);
			if (pids[i] >= 1 && pids[i] <= 0x100)
				b->valid[(pids[i] - 1) / 32] = 1;
		}
		gej(pids);
	}

	/// <summary>Stores the bitmap an ECU gave for the range (0x00, 0x20 ... 0xE0) of the mode.</summary>
	public static void fmv(Unmanaged.SupportedPids* p, byte mode, byte module, ushort pidRange, uint pidBitmap)
	{
		ushort index = fmt(pidRange);
		if (index >= DynoScanCommon.SupportedPidBitfields.MANAGED_MAX_PID_GROUPS)
			return;
		Unmanaged.SupportedPidBitfields* b = Find(p, mode, module, true);
		b->PIDs[index] = pidBitmap;
		b->valid[index] = 1;
	}

	/// <summary>Takes over a bitfield: merged into the entry of its mode and ECU, else appended.</summary>
	public static void fmv(Unmanaged.SupportedPids* p, Unmanaged.SupportedPidBitfields* data)
	{
		Unmanaged.SupportedPidBitfields* b = Find(p, data->mode, data->ecuAddr, false);
		if (b == null)
		{
			Append(&p->list, data);
			return;
		}
		for (int i = 0; i < DynoScanCommon.SupportedPidBitfields.MANAGED_MAX_PID_GROUPS; i++)
		{
			b->PIDs[i] |= data->PIDs[i];
			b->valid[i] |= data->valid[i];
		}
		delete(data);
	}

	/// <summary>Deletes the entries of one mode.</summary>
	public static void fmw(Unmanaged.SupportedPids* p, byte mode)
	{
		CPList.Node** link = &p->list.head;
		while (*link != null)
		{
			CPList.Node* n = *link;
			if (((Unmanaged.SupportedPidBitfields*)n->item)->mode == mode)
			{
				*link = n->next;
				delete(n->item);
				delete(n);
				p->list.count--;
			}
			else
			{
				link = &n->next;
			}
		}
		p->list.position = 0;
	}

	/// <summary>Deletes every entry.</summary>
	public static void fmw(Unmanaged.SupportedPids* p)
	{
		Clear(&p->list);
	}

	/// <summary>The item at the iterator, which then moves on (back to the first after the last);
	/// null for an empty list.</summary>
	public static void* fmd(CPList* list)
	{
		if (list->head == null)
			return null;
		if (list->position >= list->count)
			list->position = 0;
		return ItemAt(list, list->position++);
	}

	/// <summary>True when no ECU supports any PID of the mode.</summary>
	public static bool fnb(Unmanaged.SupportedPids* p, byte mode)
	{
		return fna(p, mode) == 0;
	}

	/// <summary>True when some ECU supports the PID in the mode; PID 00 (the supported-PID
	/// request itself) whenever the mode has any PID.</summary>
	public static bool fmx(Unmanaged.SupportedPids* p, byte mode, ushort pid)
	{
		if (pid == 0)
			return !fnb(p, mode);
		if (pid > 0x100)
			return false;
		uint mask = 1u << (31 - (pid - 1) % 32);
		for (CPList.Node* n = p->list.head; n != null; n = n->next)
		{
			Unmanaged.SupportedPidBitfields* b = (Unmanaged.SupportedPidBitfields*)n->item;
			if (b->mode == mode && (b->PIDs[(pid - 1) / 32] & mask) != 0)
				return true;
		}
		return false;
	}

	/// <summary>Index of a supported-PID range: 0x00 -> 0, 0x20 -> 1 ... 0xE0 -> 7.</summary>
	public static ushort fmt(ushort pidGroup)
	{
		return (ushort)(pidGroup / 0x20);
	}

	/// <summary>Sets the bit of a PID (01-100) in an eight-bitmap array.</summary>
	public static void fmz(uint* pidBitmap, ushort pid)
	{
		if (pid < 1 || pid > 0x100)
			return;
		pidBitmap[(pid - 1) / 32] |= 1u << (31 - (pid - 1) % 32);
	}

	static Unmanaged.SupportedPidBitfields* Find(Unmanaged.SupportedPids* p, byte mode, byte ecu, bool create)
	{
		for (CPList.Node* n = p->list.head; n != null; n = n->next)
		{
			Unmanaged.SupportedPidBitfields* b = (Unmanaged.SupportedPidBitfields*)n->item;
			if (b->mode == mode && b->ecuAddr == ecu)
				return b;
		}
		if (!create)
			return null;
		Unmanaged.SupportedPidBitfields* added = fjk((Unmanaged.SupportedPidBitfields*)@new(42));
		added->mode = mode;
		added->ecuAddr = ecu;
		Append(&p->list, added);
		return added;
	}

	/// <summary>The item at index (the head's for a negative index), or null past the end.</summary>
	internal static void* ItemAt(CPList* list, int index)
	{
		CPList.Node* n = list->head;
		for (int i = 0; n != null && i < index; i++)
			n = n->next;
		return n == null ? null : n->item;
	}

	/// <summary>Appends an item; the list takes ownership of it.</summary>
	internal static void Append(CPList* list, void* item)
	{
		CPList.Node* node = (CPList.Node*)@new((uint)sizeof(CPList.Node));
		node->item = item;
		CPList.Node** link = &list->head;
		while (*link != null)
			link = &(*link)->next;
		*link = node;
		list->count++;
	}

	/// <summary>Deletes every item and node.</summary>
	internal static void Clear(CPList* list)
	{
		while (list->head != null)
		{
			CPList.Node* n = list->head;
			list->head = n->next;
			delete(n->item);
			delete(n);
		}
		list->count = 0;
		list->position = 0;
	}
}
