namespace GameManagerData {
	/// <summary>
	/// A rank of LevelManager's table: its title, the xp it starts at, and the cash and skulls it
	/// gives.
	/// </summary>
	public class Level {

		public string title;
		public int xp;
		public int cash;
		public int skulls;

		public Level (string title, int xp, int cash, int skulls) {
			this.title = title;
			this.xp = xp;
			this.cash = cash;
			this.skulls = skulls;
		}
	}
}
