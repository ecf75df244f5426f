// Billing stand-in for the SDKBOX in-app purchase component: every purchase is answered unpaid and a restore
// restores nothing. It hands results to the handlers the game gives it; nothing here ever pays.
using System;
using UnityEngine;

namespace Sdkbox
{
	public class Product
	{
		public string name;
	}

	public class IAP : MonoBehaviour
	{
		public Action<Product> onSuccess;
		public Action<Product> onRestored;

		public void purchase(string name) { Console.WriteLine("[IAP] " + name + ": not paid"); }
		public void restore() { Console.WriteLine("[IAP] nothing to restore"); }
	}
}
