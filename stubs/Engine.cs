/*
 * Stand-in for the native survey engine, which is not part of this repository: the native structs
 * that the wrappers point at, and Module1, the engine's function table. Each function reads or
 * writes the field of the struct that it is given. The three-letter names are the engine's own and
 * stay as the callers write them; the stand-in's own helpers have plain names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ATL
{
	/// <summary>A null-terminated UTF-16 text.</summary>
	public unsafe struct WideCharBuffer
	{
		public char* text;
	}
}

/// <summary>A language.</summary>
public struct CLanguage
{
	public int id;
	public ATL.WideCharBuffer localName;
}

/// <summary>A scenario version of a questionnaire.</summary>
public struct CVersion
{
	public int id;
	public int createdBy;
	public int updatedBy;
	public int deletedBy;
	public bool isDeleted;
	public ATL.WideCharBuffer name;
	public ATL.WideCharBuffer description;
}

/// <summary>A routing rule. Its page targets are pageCount ids at pageIds.</summary>
public unsafe struct CFiltre
{
	public int id;
	public int createdBy;
	public int updatedBy;
	public int deletedBy;
	public bool isDeleted;
	public ATL.WideCharBuffer name;
	public int startQuestionId;
	public int position;
	public ATL.WideCharBuffer condition;
	public bool runIfNotAsked;
	public bool before;
	public bool during;
	public bool after;
	public bool edits;
	public int actionCode;
	/// <summary>For action code 4: the rule takes no Script parameter.</summary>
	public bool noScript;
	public int* pageIds;
	public int pageCount;
}

public struct CQuestionnaire
{
}

public struct CQuestion
{
}

public static unsafe class Module1
{
	private static readonly HashSet<uint> handles = new HashSet<uint>();
	private static uint lastHandle;
	private static readonly HashSet<IntPtr> languages = new HashSet<IntPtr>();

	public static char* dub(ATL.WideCharBuffer* buffer) => buffer->text;

	public static int ean(CLanguage* language) => language->id;
	public static ATL.WideCharBuffer* eao(CLanguage* language) => &language->localName;

	public static int esk(CVersion* version) => version->id;
	public static void esl(CVersion* version, int value) => version->id = value;
	public static int esq(CVersion* version) => version->createdBy;
	public static int ess(CVersion* version) => version->updatedBy;
	public static int esv(CVersion* version) => version->deletedBy;
	public static bool ecl(CVersion* version) => version->isDeleted;
	public static ATL.WideCharBuffer* esm(CVersion* version) => &version->name;
	public static ATL.WideCharBuffer* eso(CVersion* version) => &version->description;

	public static int eqa(CFiltre* filtre) => filtre->id;
	public static void eqb(CFiltre* filtre, int value) => filtre->id = value;
	public static int erc(CFiltre* filtre) => filtre->createdBy;
	public static int ere(CFiltre* filtre) => filtre->updatedBy;
	public static int eri(CFiltre* filtre) => filtre->deletedBy;
	public static bool erg(CFiltre* filtre) => filtre->isDeleted;
	public static ATL.WideCharBuffer* ero(CFiltre* filtre) => &filtre->name;
	public static int eqe(CFiltre* filtre) => filtre->startQuestionId;
	public static void eqf(CFiltre* filtre, int value) => filtre->startQuestionId = value;
	public static int eru(CFiltre* filtre) => filtre->position;
	public static void erv(CFiltre* filtre, int value) => filtre->position = value;
	public static ATL.WideCharBuffer* eqi(CFiltre* filtre) => &filtre->condition;
	public static bool erq(CFiltre* filtre) => filtre->runIfNotAsked;
	public static void err(CFiltre* filtre, bool value) => filtre->runIfNotAsked = value;
	public static bool equ(CFiltre* filtre) => filtre->before;
	public static void eqv(CFiltre* filtre, bool value) => filtre->before = value;
	public static bool eqw(CFiltre* filtre) => filtre->during;
	public static void eqx(CFiltre* filtre, bool value) => filtre->during = value;
	public static bool eqy(CFiltre* filtre) => filtre->after;
	public static void eqz(CFiltre* filtre, bool value) => filtre->after = value;
	public static bool erk(CFiltre* filtre) => filtre->edits;
	public static void erl(CFiltre* filtre, bool value) => filtre->edits = value;
	public static int eqc(CFiltre* filtre) => filtre->actionCode;
	public static bool ers(CFiltre* filtre) => filtre->noScript;

	/// <summary>How many targets of the given type the rule holds: its pages for type 0.</summary>
	public static int TargetCount(CFiltre* filtre, int type) => type == 0 ? filtre->pageCount : 0;

	/// <summary>The id of the rule's target of the given type at the index.</summary>
	public static int TargetId(CFiltre* filtre, int type, int index)
	{
		if (index < 0 || index >= TargetCount(filtre, type))
			throw new ArgumentOutOfRangeException(nameof(index));
		return filtre->pageIds[index];
	}

	/// <summary>The less-than order on int keys.</summary>
	public static bool bvb(int left, int right) => left < right;

	/// <summary>Makes a live native text handle.</summary>
	public static uint NewHandle()
	{
		lock (handles)
		{
			handles.Add(++lastHandle);
			return lastHandle;
		}
	}

	/// <summary>Releases a live native text handle; an unknown one is refused.</summary>
	public static void chd(uint handle)
	{
		lock (handles)
		{
			if (!handles.Remove(handle))
				throw new InvalidOperationException("handle " + handle + " is not live");
		}
	}

	/// <summary>Allocates a zeroed language that DeleteLanguage frees.</summary>
	public static CLanguage* NewLanguage()
	{
		CLanguage* language = (CLanguage*)NativeMemory.AllocZeroed((nuint)sizeof(CLanguage));
		lock (languages)
			languages.Add((IntPtr)language);
		return language;
	}

	/// <summary>Frees a language from NewLanguage; any other pointer is refused.</summary>
	public static void DeleteLanguage(CLanguage* language)
	{
		lock (languages)
		{
			if (!languages.Remove((IntPtr)language))
				throw new InvalidOperationException("not a live language");
		}
		NativeMemory.Free(language);
	}
}
