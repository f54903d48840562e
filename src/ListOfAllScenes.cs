/*
 * Builds, when the component starts, fixed tables of level sections, each holding a name, three
 * dimensions, a time limit and a seed phrase. Rooms and RoomsSimple are filled side by side, so
 * entry i of each shares its seed. RoomsSimple also gets two extra tutorial entries at the end.
 * BigRedButtonRooms holds a single end room.
 */
using UnityEngine;

public class ListOfAllScenes : MonoBehaviour {
	
	/// <summary>
	/// Value record whose fields are set only through the constructor and read through getters;
	/// unfilled array slots keep the default zero or null values.
	/// </summary>
	public struct Section{
		string name;
		int length;
		int width;
		int height;
		int timeToFinish;
		string seed;
		
		/// <summary>
		/// The time argument is stored as timeToFinish and returned by getTime.
		/// </summary>
		public Section(string name, int length, int width, int height, int time, string seed){
			this.name = name;
			this.length = length;
			this.width = width;
			this.height = height;
			timeToFinish = time;
			this.seed = seed;
		}
		
		public string getName(){
			return name;
		}
		
		public int getLength(){
			return length;
		}
		
		public int getWidth(){
			return width;
		}
		
		public int getHeight(){
			return height;
		}
		
		public int getTime(){
			return timeToFinish;
		}
		
		
		public string getSeed()
		{
			return seed;	
		}
	}
	
	/// <summary>
	/// These arrays stay null until Start has run, so scripts reading them must run after it.
	/// </summary>
	public Section[] Rooms;
	public Section[] RoomsSimple;
	public Section[] SideHalls;
	public Section[] BigRedButtonRooms;
	
	void Start () {
		// count indexes Rooms and RoomsSimple together; count2 indexes BigRedButtonRooms.
		int count = 0;
		int count2 = 0;
		
		Rooms = new Section[6];
		RoomsSimple = new Section[8];
		
		int timeBetweenLevels = 120;
		Rooms[count] = new Section("Labyrinth 1", 20, 20, 0, timeBetweenLevels, "blue umbrella");
		RoomsSimple[count] = new Section("Labyrinth 1 Hacker", 20, 20, -3, timeBetweenLevels, "blue umbrella");
		count++;
		// Symbols 1 gets 120 + 60 = 180 as its time.
		Rooms[count] = new Section("Symbols 1", 20, 20, 0, timeBetweenLevels + 60, "white umbrella");
		RoomsSimple[count] = new Section("Symbols 1 Hacker", 20, 20, 0, timeBetweenLevels + 60, "white umbrella");
		count++;
		Rooms[count] = new Section("Symbols 2", 20, 20, 0, timeBetweenLevels, "blue teapot");
		RoomsSimple[count] = new Section("Symbols 2 Hacker", 20, 20, 0, timeBetweenLevels, "blue teapot");
		count++;
		Rooms[count] = new Section("Equations 1", 20, 20, 0, timeBetweenLevels, "yellow umbrella");
		RoomsSimple[count] = new Section("Equations 1 Hacker", 20, 20, 1, timeBetweenLevels, "yellow umbrella");
		count++;
		Rooms[count] = new Section("ObjectPlacing 1", 20, 20, 0, timeBetweenLevels, "yellow sun");
		RoomsSimple[count] = new Section("ObjectPlacing 1 Hacker", 20, 20, 1, timeBetweenLevels, "yellow sun");
		count++;
		Rooms[count] = new Section("Tiles 1", 20, 20, 0, timeBetweenLevels, "green sun");
		RoomsSimple[count] = new Section("Tiles 1 Hacker", 22, 20, 0, timeBetweenLevels, "green sun");
		count++;
		// count is 6 here and Rooms has length 6, so from this point only RoomsSimple is written,
		// at indices 6 and 7.
		RoomsSimple[count] = new Section("Tutorial Scene Labyrinth Hacker", 20, 20, 0, timeBetweenLevels, "red teapot");
		count++;
		RoomsSimple[count] = new Section("Tutorial Scene SimpleRotation Hacker", 20, 20, 0, timeBetweenLevels, "green umbrella");
		count++;
		
		
		BigRedButtonRooms = new Section[1];
		BigRedButtonRooms[count2] = new Section("End Room Fun", 10, 20, 0, 10, "r");
		count2++;

	}
	
	
}
