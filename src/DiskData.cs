/*
 * Keeps one shared save object with level progress, language index, diamonds and audio flags, and
 * stores it as JSON text inside a binary-serialized DataForDisk record in the persistent data
 * folder. The first read of Instance builds the object, and its constructor either loads the file
 * or fills in defaults and writes a new file. Each method that changes progress or diamonds saves
 * right away. When loading, SaveBinder limits deserialization to DataForDisk.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using UnityEngine.SceneManagement;


[Serializable]
public class DiskData
{
	private static DiskData instance = null;
	private static Dictionary<string, int> s;
	
	[Serializable]
	public class DataForDisk
	{
		public string info;

	}
	
	[Serializable]
	public class LevelCompleted
	{
		public int stars;
		public int score;
		public int level;

		public LevelCompleted(int _stars, int _score, int lvl)
		{
			stars = _stars;
			score = _score;
			level = lvl;
		}
	}

	private sealed class SaveBinder : SerializationBinder
	{
		/// <summary>
		/// Only DataForDisk's full name resolves. Any other type named in the file throws, so
		/// Deserialize fails.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(DataForDisk).FullName)
				return typeof(DataForDisk);
			throw new SerializationException("Unexpected type in save file: " + typeName);
		}
	}
	
	public string device;
	public int CurrentLevel;
	public List<LevelCompleted> levels= new List<LevelCompleted> ();
	public int langIndex;
	
	[SerializeField]
	private int diamantes;
	public bool musicActive;
	public bool soundActive;
	
	
	public DiskData()
	{
		// Set before loading, so a later Instance read returns this object instead of building
		// another.
		instance = this;
		LoadFromDisk();
	}
	
	public static DiskData Instance
	{
		get
		{
			if (instance == null)
				instance = new DiskData();
			
			return instance;
		}
	}


    public int Diamantes
	{
		get { return diamantes; }
	}
	
	private void LoadFromDisk()
	{
		if (File.Exists(Application.persistentDataPath + "/SpaceImpact.sav"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new SaveBinder();
			using FileStream file = File.Open(Application.persistentDataPath + "/SpaceImpact.sav", FileMode.Open);
			
			DataForDisk data = (DataForDisk)bf.Deserialize(file);
			file.Close();
			
			// Fills this object's public and SerializeField fields from the stored JSON. Fields
			// absent from the JSON keep their initialized values.
			JsonUtility.FromJsonOverwrite(data.info, this);
			
			Debug.Log(data.info);
			// A save whose stored device id differs from this device keeps its progress but loses
			// its diamonds.
			if(device!=SystemInfo.deviceUniqueIdentifier)
			{
				diamantes=0;
				Debug.Log("Incorrect");

			}
			Debug.Log("Cargados datos del disco.");
		}
		else
		{
			switch(Application.systemLanguage.ToString())
			{
			case "Spanish":
					break;
			case "English":
				break;
			default:
				break;
			}
			CurrentLevel = 0;
			levels = new List<LevelCompleted> ();

			device=SystemInfo.deviceUniqueIdentifier;
			
			// New saves start with 10 diamonds and both audio flags on.
			diamantes = 10;


			soundActive=true;
			musicActive=true;
			SaveToDisk();
		}
	}
	
		public void SaveToDisk()
	{


		if (File.Exists(Application.persistentDataPath + "/SpaceImpact.sav"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			using FileStream file = File.Open(Application.persistentDataPath + "/SpaceImpact.sav", FileMode.Open);

			DataForDisk data = new DataForDisk();
			// The JSON includes the private diamantes field because it is marked SerializeField.
			data.info = JsonUtility.ToJson(this);

			bf.Serialize(file, data);
			file.Close();
			Debug.Log("Guardados datos.");
		} 
		else
		{
			BinaryFormatter bf = new BinaryFormatter();
			using FileStream file = File.Create(Application.persistentDataPath + "/SpaceImpact.sav");
			DataForDisk data = new DataForDisk();
			data.info = JsonUtility.ToJson(this);
			
			bf.Serialize(file, data);
			file.Close();
			Debug.Log("Creados datos en el disco.");
		}

		
	}
	#region Juego

		public void FinishLevel(int level,int score,int stars)
	{
		// Only a level above CurrentLevel counts, and CurrentLevel rises by one per call. With
		// CurrentLevel 1, finishing level 3 stores that entry and sets CurrentLevel to 2.
		if (level > CurrentLevel)
		{
			levels.Add(new LevelCompleted(stars,score,level));
			CurrentLevel++;
			SaveToDisk();
		}
	}
	#endregion

	
	#region Diamantes
		public void DisminuirDiamantes()
	{
		
		diamantes-=1;
		SaveToDisk();
		
	}
	#endregion

		
	#region Tienda
		public void IncrementShopDiamond(int value)
	{
		// The value is added as given, so a negative value lowers the count.
		diamantes += value;
		SaveToDisk();
	}


	#endregion
}
