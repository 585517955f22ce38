using System.Collections.Generic;

namespace HouseSystem.Tests
{
	/// <summary>Fills a search control on a page and clicks its image button, as a visitor does.</summary>
	public static class Search
	{
		/// <param name="control">the control's id on the page, e.g. Search1</param>
		/// <param name="radio">radType or radType2</param>
		public static string Run(Browser browser, string page, string control, string radio, byte type, string keyword, params string[] lists)
		{
			browser.Get(page);
			Dictionary<string, string> fields = new Dictionary<string, string>();
			fields[radio] = type.ToString();
			foreach (string list in new[] { "dropArea", "dropAgency", "dropHouseType", "dropTime", "dropSquare", "dropPrice1", "dropPrice2", "dropPrice11", "dropPrice22" })
			{
				fields[control + "$" + list] = "0";
			}
			for (int i = 0; i < lists.Length; i += 2)
			{
				fields[control + "$" + lists[i]] = lists[i + 1];
			}
			if (keyword != null)
			{
				fields[control + "$txtKeyword"] = keyword;
			}
			fields[control + "$imgSearch.x"] = "1";
			fields[control + "$imgSearch.y"] = "1";
			return browser.Post(fields);
		}
	}
}
