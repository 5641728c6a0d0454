/*
 * Keeps player data in a single lazily created Account: resource counters plus two dictionaries of
 * level and experience records, keyed by character and pet IDs. The constructor creates the
 * dictionaries and then calls Init, which seeds eight characters and two pets at level 1 with 0
 * experience. The level getters look up a record by ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------
// Account 
// 玩家的主要資料, 基本上， 遊戲的所有資料都會有一個 Account相依存在...
//---------------------------------------------------
public class Account
{
	static Account account;
	//------
	// 玩家擁有之資訊
	public int 					cntEnergy;				// 體力
	public int					cntGold;				// 籌碼
	public int					cntCash;				// 紅鑽
	
	public uint					cntCollectionPoint;     // 偷吃魚 
	public List<int> 			cntStoreItem;

	
	//--
	public int	ActivePoint;
	
	//---------------------------------
	// 角色+寵物的Level Exp
	public Dictionary< int, MyCharacter>   MyCharacterList	;  // 自己擁有的角色資訊。
	public Dictionary< int, MyCharacter>   MyPetList	;
	//------------------------------------------------------
	// 初始化
	public Account ()
	{	MyCharacterList				= new Dictionary< int, MyCharacter>();
		MyPetList					= new Dictionary< int, MyCharacter>();
		// Init must come after the dictionaries are created, or its Add calls would hit null
		// references.
		Init ();
	}
	
	//---------------------------------------------------
	public static Account GetInstance()
	{
		if (account == null)
		{
			account = new Account();
		}
		return account;
	}
	
	//---------------------------------------------------
	public void Init()
	{
		// Because Add is used, calling Init again on the same instance throws ArgumentException on
		// the first duplicate key.
		MyCharacterList.Add( 40000, new MyCharacter(1,0));
		MyCharacterList.Add( 41000, new MyCharacter(1,0));
		MyCharacterList.Add( 42000, new MyCharacter(1,0));
		MyCharacterList.Add( 43000, new MyCharacter(1,0));
		MyCharacterList.Add( 40008, new MyCharacter(1,0));
		MyCharacterList.Add( 41008, new MyCharacter(1,0));
		MyCharacterList.Add( 42008, new MyCharacter(1,0));
		MyCharacterList.Add( 43008, new MyCharacter(1,0));
		
		MyPetList.Add( 44000, new MyCharacter(1,0));
		MyPetList.Add( 44008, new MyCharacter(1,0));
		
	}
	
	//-------------------------------------------------------
	public int GetCharacterLevel( int CharIndex)
	{	if (MyCharacterList.Count <= 0)
		{	return 0;
		}
	    
		// The Count check only covers an empty dictionary; an ID that was never added throws
		// KeyNotFoundException. GetCharacterLevel(40000) returns 1 after Init.
		return MyCharacterList[CharIndex].Level;
	}
	
	//-------------------------------------------------------
	public int GetPetLevel( int PetIndex)
	{	if (MyPetList.Count <= 0)
		{	return 0;
		}
		
		// As with characters, an unknown pet ID such as 45000 throws instead of returning 0; 44000
		// returns 1 after Init.
		return MyPetList[PetIndex].Level;
	}
	//------------------------------------------------------
	public class MyCharacter
	{	public int 					Level;
		public int					Exp;

		//---------------------------------------------------
		public MyCharacter( int _Level, int _Exp)
		{
			Level		= _Level;
			Exp			= _Exp;
			
		}
	} // end Class MyCharacter
	
	
}
