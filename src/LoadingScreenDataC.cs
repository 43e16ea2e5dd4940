	/// <summary>
	/// Shared progress record. getData lazily creates one static instance and overwrites its
	/// maximum, current value and text on each call, so every caller receives the same object.
	/// </summary>
	public class LoadingScreenDataC
	{
		public static LoadingScreenDataC getData(int maxValue, int curValue, string str = null)
		{
			if (LoadingScreenDataC._data == null)
			{
				LoadingScreenDataC._data = new LoadingScreenDataC();
			}
			LoadingScreenDataC._data.maxValue = maxValue;
			LoadingScreenDataC._data.curValue = curValue;
			LoadingScreenDataC._data.str = str;
			return LoadingScreenDataC._data;
		}

		private static LoadingScreenDataC _data;

		public int maxValue;

		public int curValue;

		public string str;
	}
