/*
 * Holds a caption type with the context and native filter it came from; Routing.Captions creates
 * one per caption type its filter code allows.
 */
using System;
using cliext;
using cliext.impl;
using Microsoft.VisualC.StlClr;

namespace WelviTix
{
	internal class RoutingCaption : IRoutingCaption
	{
		public unsafe RoutingCaption(IContext context, CFiltre* filtre, RoutingCaptionType type)
		{
			this.context = context;
			this.filtre = filtre;
			this.type = type;
		}

		public virtual RoutingCaptionType Type
		{
			get
			{
				return this.type;
			}
		}

		private IContext context;

		private unsafe CFiltre* filtre;

		private RoutingCaptionType type;
	}
}
