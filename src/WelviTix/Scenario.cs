/*
 * Wraps a native CVersion, with its CQuestionnaire, behind IScenario. Id, the audit ids, the
 * deleted flag, Name and Description are read from the version through Module1 calls, so each read
 * reflects the native object at that moment; of these, only Id can be written. IsLoaded reports
 * the flag set in the constructor.
 */
using System.Runtime.InteropServices;
using ATL;
using cliext;
using cliext.impl;
using Microsoft.VisualC.StlClr;

namespace WelviTix
{
	internal class Scenario : IScenario
	{
		public unsafe Scenario(WelviTix.IContext context, CQuestionnaire* questionnaire, CVersion* version)
		{
			this.questionnaire = questionnaire;
			this.version = version;
			this.context = context;
			this.isLoaded = true;
		}

		public virtual unsafe int Id
		{
			get
			{
				return (int)Module1.esk(version);
			}
			set
			{
				Module1.esl(version, value);
			}
		}

		public virtual unsafe int CreatedBy
		{
			get
			{
				return (int)Module1.esq(version);
			}
		}

		public virtual unsafe int UpdatedBy
		{
			get
			{
				return (int)Module1.ess(version);
			}
		}

		public virtual unsafe int DeletedBy
		{
			get
			{
				return (int)Module1.esv(version);
			}
		}

		public virtual IError LastError
		{
			get
			{
				return null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsLoaded()
		{
			return this.isLoaded;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public virtual bool IsDeleted()
		{
			return Module1.ecl(version);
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
				// As in Routing.Name, the result of Module1.dub is copied into a new managed
				// string.
				return new string(Module1.dub((WideCharBuffer*)Module1.esm(version)));
			}
		}

		public virtual unsafe string Description
		{
			get
			{
				return new string(Module1.dub((WideCharBuffer*)Module1.eso(version)));
			}
		}

		private unsafe CQuestionnaire* questionnaire;

		private unsafe CVersion* version;

		private WelviTix.IContext context;

		private bool isLoaded;
	}
}
