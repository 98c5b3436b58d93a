/*
 * Pairs a target type and id with the native filter pointer; all three are fixed at construction,
 * and the getters only return them.
 */
using System;
using cliext;
using cliext.impl;
using Microsoft.VisualC.StlClr;

namespace WelviTix
{
	internal class RoutingTarget : IRoutingTarget
	{
		public unsafe RoutingTarget(CFiltre* filtre, RoutingTargetType type, int id)
		{
			this.filtre = filtre;
			this.type = type;
			this.id = id;
		}

		public virtual RoutingTargetType Type
		{
			get
			{
				return this.type;
			}
		}

		public virtual int Id
		{
			get
			{
				return this.id;
			}
		}

		private unsafe CFiltre* filtre;

		private RoutingTargetType type;

		private int id;
	}
}
