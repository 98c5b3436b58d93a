/*
 * Exposes a native routing filter (a CFiltre pointer, alongside its CQuestionnaire) through the
 * managed IRouting interface. Most properties forward straight to Module1 functions that take the
 * filtre pointer, so reads and writes act on the native object rather than on fields kept here.
 * ActionParameters and Captions build a fresh dictionary on every read, choosing keys from the
 * code Module1.eqc returns. Targets is created once, and its collection hands out a new
 * RoutingTargetIterator for each enumeration over the same pointers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ATL;
using cliext;
using cliext.impl;
using Microsoft.VisualC.StlClr;

namespace WelviTix
{
	internal partial class Routing : IRouting
	{
		/// <summary>
		/// The caller keeps the native objects: every later property call passes filtre to Module1,
		/// so it must stay valid while this object, its targets and any parameter or caption maps
		/// it returned are in use.
		/// </summary>
		public unsafe Routing(IContext context, CQuestionnaire* questionnaire, CFiltre* filtre)
		{
			this.questionnaire = questionnaire;
			this.filtre = filtre;
			this.context = context;
			isLoaded = true;
			// Built once here, so Targets returns the same collection on every read.
			targets = new Routing.RoutingTargetCollection(context, questionnaire, filtre);
		}

		public virtual unsafe int Id
		{
			get
			{
				// Both accessors go to the native filter and nothing is cached here, so a set is
				// visible on the next get.
				return (int)Module1.eqa(filtre);
			}
			set
			{
				Module1.eqb(filtre, value);
			}
		}

		public virtual unsafe int CreatedBy
		{
			get
			{
				return (int)Module1.erc(filtre);
			}
		}

		public virtual unsafe int UpdatedBy
		{
			get
			{
				return (int)Module1.ere(filtre);
			}
		}

		public virtual unsafe int DeletedBy
		{
			get
			{
				return (int)Module1.eri(filtre);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsLoaded()
		{
			return this.isLoaded;
		}

		public virtual IError LastError
		{
			get
			{
				return null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public virtual bool IsDeleted()
		{
			return Module1.erg(filtre);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Reload()
		{
			return false;
		}

		public virtual unsafe string Name
		{
			get
			{
				// The Module1.ero result is cast to WideCharBuffer* and passed through
				// Module1.dub; new string copies the characters, so the returned string does not
				// depend on the native buffer afterwards.
				return new string(Module1.dub((WideCharBuffer*)Module1.ero(filtre)));
			}
		}

		public virtual unsafe int StartQuestionId
		{
			get
			{
				return (int)Module1.eqe(filtre);
			}
			set
			{
				Module1.eqf(filtre, value);
			}
		}

		public virtual unsafe int Position
		{
			get
			{
				return (int)Module1.eru(filtre);
			}
			set
			{
				Module1.erv(filtre, value);
			}
		}

		public virtual unsafe string Condition
		{
			get
			{
				// Built the same way as Name, from Module1.eqi instead.
				return new string(Module1.dub((WideCharBuffer*)Module1.eqi(filtre)));
			}
		}

		public virtual unsafe bool IsRunIfNotAsked
		{
			// U1 marshalling makes these bools travel as a single byte, as on IsLoaded, IsDeleted
			// and Reload.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.erq(filtre);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.err(filtre, value);
			}
		}

		public virtual unsafe bool IsBefore
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.equ(filtre);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.eqv(filtre, value);
			}
		}

		public virtual unsafe bool IsDuring
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.eqw(filtre);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.eqx(filtre, value);
			}
		}

		public virtual unsafe bool IsAfter
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.eqy(filtre);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.eqz(filtre, value);
			}
		}

		public virtual unsafe bool IsEdits
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.erk(filtre);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.erl(filtre, value);
			}
		}

		/// <summary>
		/// A new map is filled on every read, so adding or removing entries in the returned
		/// dictionary does not change what the next read returns.
		/// </summary>
		public virtual unsafe IDictionary<string, IRoutingActionParameter> ActionParameters
		{
			get
			{
				ActionParameterMap dictionary = new ActionParameterMap();
				// The code from Module1.eqc picks the keys: 3 yields ResultCode and SubResultCode,
				// and a code with no case, such as 8, leaves the map empty. Codes 1 and 13, 5 and
				// 18, and 11 and 23 give identical key sets.
				switch (Module1.eqc(filtre))
				{
				case 1:
					dictionary["DiscardData"] = new RoutingActionParameter(filtre, "DiscardData");
					break;
				case 2:
					dictionary["IsBlocking"] = new RoutingActionParameter(filtre, "IsBlocking");
					break;
				case 3:
					dictionary["ResultCode"] = new RoutingActionParameter(filtre, "ResultCode");
					dictionary["SubResultCode"] = new RoutingActionParameter(filtre, "SubResultCode");
					break;
				case 4:
					dictionary["Mode"] = new RoutingActionParameter(filtre, "Mode");
					// For code 4, Mode is always added but Script only when Module1.ers returns
					// false; this break skips it.
					if (Module1.ers(filtre))
					{
						break;
					}
					dictionary["Script"] = new RoutingActionParameter(filtre, "Script");
					break;
				case 5:
					dictionary["SkipQuestion"] = new RoutingActionParameter(filtre, "SkipQuestion");
					dictionary["Value"] = new RoutingActionParameter(filtre, "Value");
					dictionary["ElseValue"] = new RoutingActionParameter(filtre, "ElseValue");
					break;
				case 6:
					dictionary["Database"] = new RoutingActionParameter(filtre, "Database");
					dictionary["Query"] = new RoutingActionParameter(filtre, "Query");
					break;
				case 7:
					dictionary["Path"] = new RoutingActionParameter(filtre, "Path");
					dictionary["Parameters"] = new RoutingActionParameter(filtre, "Parameters");
					break;
				case 11:
					dictionary["Order"] = new RoutingActionParameter(filtre, "Order");
					break;
				case 13:
					dictionary["DiscardData"] = new RoutingActionParameter(filtre, "DiscardData");
					break;
				case 15:
					dictionary["Iteration"] = new RoutingActionParameter(filtre, "Iteration");
					break;
				case 18:
					dictionary["SkipQuestion"] = new RoutingActionParameter(filtre, "SkipQuestion");
					dictionary["Value"] = new RoutingActionParameter(filtre, "Value");
					dictionary["ElseValue"] = new RoutingActionParameter(filtre, "ElseValue");
					break;
				case 19:
					dictionary["FilePrefix"] = new RoutingActionParameter(filtre, "FilePrefix");
					break;
				case 23:
					dictionary["Order"] = new RoutingActionParameter(filtre, "Order");
					break;
				case 24:
					dictionary["Script"] = new RoutingActionParameter(filtre, "Script");
					break;
				}
				return dictionary;
			}
		}

		public virtual IRoutingTargetCollection Targets
		{
			get
			{
				return this.targets;
			}
		}

		public virtual unsafe IDictionary<RoutingCaptionType, IRoutingCaption> Captions
		{
			get
			{
				// Built fresh per read like ActionParameters; code 2 gives only the dialog
				// caption, code 10 the five sort and exclusion captions, and any other code an
				// empty map.
				CaptionMap dictionary = new CaptionMap();
				switch (Module1.eqc(filtre))
				{
				case 2:
					dictionary[RoutingCaptionType.krcDialog] = new RoutingCaption(context, filtre, RoutingCaptionType.krcDialog);
					break;
				case 10:
					dictionary[RoutingCaptionType.krcSortVariable] = new RoutingCaption(context, filtre, RoutingCaptionType.krcSortVariable);
					dictionary[RoutingCaptionType.krcSortError] = new RoutingCaption(context, filtre, RoutingCaptionType.krcSortError);
					dictionary[RoutingCaptionType.krcSortStayQuota] = new RoutingCaption(context, filtre, RoutingCaptionType.krcSortStayQuota);
					dictionary[RoutingCaptionType.krcSortFlush] = new RoutingCaption(context, filtre, RoutingCaptionType.krcSortFlush);
					dictionary[RoutingCaptionType.krcExclusionParameters] = new RoutingCaption(context, filtre, RoutingCaptionType.krcExclusionParameters);
					break;
				}
				return dictionary;
			}
		}

		private unsafe CQuestionnaire* questionnaire;

		/// <summary>
		/// The same filtre pointer goes into the target collection, its iterators and each
		/// parameter and caption created here.
		/// </summary>
		private unsafe CFiltre* filtre;

		private IContext context;

		private bool isLoaded;

		private Routing.RoutingTargetCollection targets;

		public partial class RoutingTargetCollection : IRoutingTargetCollection
		{
			public unsafe RoutingTargetCollection(IContext context, CQuestionnaire* questionnaire, CFiltre* filtre)
			{
				this.questionnaire = questionnaire;
				this.filtre = filtre;
				this.context = context;
			}

			/// <summary>
			/// Each call returns a new iterator in its starting state, so separate loops over
			/// Targets do not share position.
			/// </summary>
			unsafe public IEnumerator<IRoutingTarget> GetEnumerator()
			{
				return new Routing.RoutingTargetCollection.RoutingTargetIterator(questionnaire, filtre);
			}

			unsafe IEnumerator IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}

			private unsafe CQuestionnaire* questionnaire;

			private unsafe CFiltre* filtre;

			private IContext context;

			public partial class RoutingTargetIterator : IRoutingTargetIterator
			{
				public unsafe RoutingTargetIterator(CQuestionnaire* questionnaire, CFiltre* filtre)
				{
					this.questionnaire = questionnaire;
					this.filtre = filtre;
					currentType = RoutingTargetType.krtPagedef;
					index = -1;
				}

				private void ReleaseResources()
				{
				}

				unsafe object IEnumerator.Current
				{
					get
					{
						return this.Current;
					}
				}

				public virtual void Reset()
				{
					// Restores the same pair the constructor sets, so a reset iterator starts like
					// a new one.
					currentType = RoutingTargetType.krtPagedef;
					index = -1;
				}

				protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
				{
					if (disposing)
					{
						this.ReleaseResources();
					}
				}

				/// <summary>
				/// Dispose(true) runs ReleaseResources, and GC.SuppressFinalize keeps the runtime
				/// from finalizing this object afterwards.
				/// </summary>
				public void Dispose()
				{
					this.Dispose(true);
					GC.SuppressFinalize(this);
				}

				private unsafe CQuestionnaire* questionnaire;

				private unsafe CFiltre* filtre;

				private RoutingTargetType currentType;

				private int index;
			}
		}
	}
}
