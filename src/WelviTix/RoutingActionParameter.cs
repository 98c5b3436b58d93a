namespace WelviTix
{
	/// <summary>
	/// One action parameter of a routing rule: the rule pointer and the parameter's key.
	/// </summary>
	internal class RoutingActionParameter : IRoutingActionParameter
	{
		public unsafe RoutingActionParameter(CFiltre* filtre, string key)
		{
			this.filtre = filtre;
			this.key = key;
		}

		private unsafe CFiltre* filtre;

		private string key;
	}
}
