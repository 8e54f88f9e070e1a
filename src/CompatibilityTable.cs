/*
 * Holds three lookup tables, each built on the first read of its private property: thought lines
 * for keys 1 to 10, a level from 0 to 5 for an ordered pair of keys, and result lines for levels 1
 * to 5. GetDialogue picks a random line for a key. GetScore turns an ordered pair into a level.
 * GetConnectionText picks a random result line for a level and uses the key only at level 5.
 * Reading any absent key throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public static class CompatibilityTable 
{
	/// <summary>
	/// Maps levels 1 to 5 to an inner table. The inner table for level 5 is keyed 1 to 10, while
	/// levels 1 to 4 each hold the single key 0.
	/// </summary>
	static Dictionary<int,Dictionary<int,string[]>> _connectionTable;
	/// <summary>
	/// Maps second*10+first to a level; the keys are 11 to 110, plus 0.
	/// </summary>
	static Dictionary<int,int> _scoreTable;
	
	/// <summary>
	/// Builds the table on first read, so PopulateDialog runs once unless _dialogTable is set back
	/// to null.
	/// </summary>
	static Dictionary<int,string[]> dialogTable
	{
		get
		{	if(_dialogTable == null)
			PopulateDialog();
		return _dialogTable;
		}
	}
	/// <summary>
	/// Starts as null so that the first read of dialogTable triggers PopulateDialog.
	/// </summary>
	static Dictionary<int,string[]> _dialogTable = null;	
	
	/// <summary>
	/// Uses the same lazy pattern: PopulateConnections runs on the first read.
	/// </summary>
	static Dictionary<int,Dictionary<int,string[]>> connectionTable
	{
		get
		{	
			if(_connectionTable == null)
				PopulateConnections();
			return _connectionTable;
		}
	}
	/// <summary>
	/// Uses the same lazy pattern: PopulateTable runs on the first read, including the first
	/// GetScore call.
	/// </summary>
	static Dictionary<int,int> scoreTable
	{
		get
		{	
			if(_scoreTable == null)
				PopulateTable();
			return _scoreTable;
		}
	}
	/// <summary>
	/// Fills keys 1 to 10, each with an array of strings whose \n breaks split every thought into
	/// short rows. Dictionary.Add throws ArgumentException on a repeated key, so a second entry for
	/// an existing key would fail on the first read of dialogTable.
	/// </summary>
	static void PopulateDialog()
	{
		// Creates a fresh dictionary on every call, so the method rebuilds the whole table instead
		// of adding to an old one.
		_dialogTable = new Dictionary<int,string[]>();		
		
		// Key 1 holds eight lines, so GetDialogue(1) draws Random.Range(0,8), an index from 0 to
		// 7.
		_dialogTable.Add(1, new string[]{""
										+"Man.  Working too\n"
										+"much. I should hit\n"
										+"the beach\n"
										+"this weekend.",
										
										 ""		
										+"Saturday is going\n"
										+"to be off the hook!\n"
										+"I'd better wax\n"
										+"my board...",
										
									 ""		
										+"I wonder if \n"
										+"that cutie I met\n"
										+"likes camping? \n"
										+"I miss it...",
										
									 ""		
										+"What was the \n"
										+"name of that trail\n"
										+"I read about?\n"
										+"I want to hike it.",								 	
										
									 ""		
										+"I plan to spend\n"
										+"as much of this \n"
										+"weekend as\n"
										+"possible\n"
										+"outdoors.",									 	
										
									 ""		
										+"That new kayak\n"
										+"is on sale,\n"
										+"but I really\n"
										+"should save money...",	
										
									 ""		
										+"Why doesn't anyone\n"
										+"make wetsuits\n"
										+"with short legs\n"
										+"anymore?",										 	
										
									 ""		
										+"I should pick up\n"
										+"some trail mix\n"
										+"for this\n"
										+"weekend's\n"
										+"long hike!"
		});
		
	
		

		
		
		// Key 2 holds nine lines, so GetDialogue(2) draws an index from 0 to 8.
		_dialogTable.Add(2, new string[]{""
										+"Ziegler is sidelined\n"
										+"this week...\n"
										+"who can I\n"
										+"replace him with?",
										
										""		
										+"I can't wait\n"
										+"for the\n"
										+"Super Bowl\n"
										+"this weekend!",
										
										""		
										+"Go Red Wings!\n"
										+"Go Red Wings!\n"
										+"Go Red Wings!\n"
										+"Go Red Wings!",
										
										""		
										+"I hope we get\n"
										+"Stephan Cantrell\n"
										+"in the first\n"
										+"round of\n"
										+"the draft...",										 	
										
										""		
										+"A\n"
										+"players' strike?\n"
										+"Fuckin' A...",										 	
										
										""		
										+"GOAL!!!!!!!!!!!\n"
										+"!!!!!!!!!!!!!\n"
										+"!!!!111",										 	
										
										""		
										+"I should\n"
										+"invite Dad\n"
										+"over to\n"
										+"watch the game\n"
										+"on Sunday.",										 	
										
										""		
										+"Man, I hope\n"
										+"I get off work\n"
										+"in time\n"
										+"to see\n"
										+"the game.",										 	
										
										""		
										+"Fuck my life.\n"
										+"None of\n"
										+"my teams\n"
										+"made it\n"
										+"to the Final Four."
		});	
		
		
		
		
		
		
				
		// Key 3 holds eight lines, indexes 0 to 7.
		_dialogTable.Add(3, new string[]{""
										+"I should hit\n"
										+"the gym later.\n"
										+"My abs\n"
										+"are turning\n"
										+"into marshmallow...",
										
										""		
										+"Nothing feels\n"
										+"as good\n"
										+"as two hours\n"
										+"at the gym!",
										
										""		
										+"Did I take\n"
										+"all my supplements?\n"
										+"Let's see...\n"
										+"CoQ10,\n"
										+"fish oil,\n"
										+"iron...",
										
										""		
										+"Man, why do\n"
										+"carrots have\n"
										+"so many carbs?\n"
										+"They're yummy!",										 	
										
										""		
										+"Human Health'\n"
										+"magazine says\n"
										+"8 hours of sleep\n"
										+"is optimal.\n"
										+"I'm fucked!",										 	
										
										""		
										+"Only\n"
										+"50mg of\n"
										+"vitamin B6?\n"
										+"What a\n"
										+"ripoff.",										 	
										
										""		
										+"Kara's problem\n"
										+"is that\n"
										+"she needs to\n"
										+"balance her\n"
										+"gluten intake.",										 	
										
										""		
										+"I'm fat-free\n"
										+"with no\n"
										+"artificial colors,\n"
										+"flavors\n"
										+"or preservatives!"
		});
			
		
							
		
		// Key 4 holds eight lines; some rows are long, so every row break is explicit.
		_dialogTable.Add(4, new string[]{""
										+"I'm SO tired!\n"
										+"Was up until 3\n"
										+"playing\n"
										+"'Nautilus\n"
										+"Crusaders'...",
										
										""		
										+"Shit.\n"
										+"Huge update today,\n"
										+"and I forgot\n"
										+"to leave\n"
										+"the game\n"
										+"patching.",										 	
										
										""		
										+"I keep\n"
										+"thinking about\n"
										+"the sexy captain\n"
										+"boss in\n"
										+"'DragonMace'.",										 	
										
										""		
										+"Gonna be late\n"
										+"for the raid.\n"
										+"Hope they\n"
										+"don't start\n"
										+"without me.",										 	
										
										""		
										+"Man,\n"
										+"I hope my\n"
										+"spellpower\n"
										+"trinket\n"
										+"drops tonight.",										 	
										
										""		
										+"I have\n"
										+"300 tokens!\n"
										+"Should I upgrade\n"
										+"my pauldrons or\n"
										+"boots first...",										 	
										
										""		
										+"Damnit!\n"
										+"Only two bars?\n"
										+"I need to\n"
										+"check my email\n"
										+"for the\n"
										+"beta invite!",										 	
										
										""		
										+"Hmm.\n"
										+"Should I\n"
										+"buy the new hero\n"
										+"or some\n"
										+"sexy skins\n"
										+"for my\n"
										+"favorite?"
		});
			
		
		
		
		
		
		
		
		// Key 5 holds eight lines, indexes 0 to 7.
		_dialogTable.Add(5, new string[]{""
										+"I should\n"
										+"have brought\n"
										+"my handheld\n"
										+"so I could\n"
										+"play on the bus...",
										
										""		
										+"The custom UI\n"
										+"I saw in that\n"
										+"world-first\n"
										+"kill video\n"
										+"was awesome!",
										
										""		
										+"WHY DOES\n"
										+"BRIAN KEEP\n"
										+"SENDING ME\n"
										+"SPOILERS?\n"
										+"I'm only\n"
										+"level 3!",										 	
										
										""		
										+"Hopefully I'll\n"
										+"get through\n"
										+"the Castle of Chaos\n"
										+"DLC tonight.",										 	
										
										""		
										+"My elf\n"
										+"would look\n"
										+"so amazing with\n"
										+"that broadsword\n"
										+"from Kainthas.",										 	
										
										""		
										+"That new hero is\n"
										+"ridiculously\n"
										+"overpowered.\n"
										+"I'm SO using\n"
										+"him tonight.",										 	
										
										""		
										+"Will I lose\n"
										+"my indie game cred\n"
										+"if I let\n"
										+"that recruiter\n"
										+"buy me lunch?",										 	
										
										""		
										+"My non-gamer\n"
										+"roommate's porn\n"
										+"downloads\n"
										+"are\n"
										+"annihilating\n"
										+"my FPS."
		});
			
		
	
					
		
		
		
		
		
		// Key 6 holds eight lines, indexes 0 to 7.
		_dialogTable.Add(6, new string[]{ ""
										+"I wish the\n"
										+"'Petal Queen Sasuke'\n"
										+"anime had stayed\n"
										+"closer\n"
										+"to the manga.",
										
										""		
										+"Is it\n"
										+"Wednesday\n"
										+"yet? I want\n"
										+"new comics!",
										
										""		
										+"Damn\n"
										+"cliffhangers!\n"
										+"I can't wait\n"
										+"a month for\n"
										+"the next issue!",
										
										""		
										+"Why doesn't\n"
										+"anyone\n"
										+"in comics\n"
										+"stay dead?",										 	
										
										""		
										+"Note to self:\n"
										+"pick up\n"
										+"another\n"
										+"longbox.\n"
										+"Need more room\n"
										+"for comics!",										 	
										
										""		
										+"My roommate\n"
										+"spilled beer\n"
                                        +"on my new\n"
                                        +"issue of\n"
                                        +"'Bleak Vengeance'.",										 	
										
										""		
										+"The Reaper\n"
										+"could totally kick\n"
										+"Armadillo's ass,\n"
										+"even before\n"
										+"he mutated.",										 	
										
										""		
										+"I should get\n"
										+"Robson to sign\n"
										+"this issue of\n"
										+"'Sleeping Bag Man'!"
		});

		
		
		
		
		
		
		
		
		// Key 7 holds eight lines, indexes 0 to 7.
		_dialogTable.Add(7, new string[]{""
										+"That film\n"
										+"trailer totally\n"
										+"blew my mind.\n"
										+"I can't wait\n"
										+"until the 20th!",
										
										""		
										+"Yixley Falls'\n"
										+"would've been\n"
										+"a hit in\n"
										+"the hands of\n"
										+"any other\n"
										+"director.",										 	
										
										""		
										+"Seeing\n"
										+"Merle Bennett\n"
										+"in a romantic role\n"
										+"after 'Love Kills'\n"
										+"felt icky.",										 	
										
										""		
										+"Wait.\n"
										+"Was that\n"
										+"Alex Knapp's\n"
										+"first film as\n"
										+"a director\n"
										+"or a producer?",										 	
										
										""		
										+"I hate waiting\n"
										+"in line for the\n"
										+"midnight\n"
										+"screening\n"
										+"with these nerds...",										 	
										
										""		
										+"Murton's Paradise'\n"
										+"was a flop.\n"
										+"Why bother\n"
										+"making a\n"
										+"sequel?",										 	
										
										""		
										+"Alan's character\n"
										+"was far more\n"
										+"complex in\n"
										+"the book.\n"
										+"Damn Hollywood...",										 	
										
										""		
										+"It was\n"
										+"no-brainer\n"
										+"typecasting,\n"
										+"but Melanie Farley\n"
										+"killed that role."
		});
		

						
		
		
		
		
		
		// Key 8 holds ten lines, the largest set, so GetDialogue(8) draws Random.Range(0,10), an
		// index from 0 to 9.
		_dialogTable.Add(8, new string[]{""
										+"I want to\n"
										+"see S.T.D.\n"
										+"play on\n"
										+"Friday, but I\n"
										+"don't have\n"
										+"anyone to take.",
										
										""		
										+"I love\n"
										+"the sound of\n"
										+"a guitar\n"
										+"hitting a\n"
										+"snare drum,\n"
										+"played\n"
										+"backwards!",										 	
										
										""		
										+"Seriously,\n"
										+"who charges\n"
										+"$40 for their\n"
										+"debut digital\n"
										+"record?",										 	
										
										""		
										+"The warm sound\n"
										+"of Kendall's\n"
										+"guitar is\n"
										+"too hard to\n"
										+"replicate\n"
										+"nowadays.",										 	
										
										""		
										+"I almost hope\n"
										+"the Polar Simians\n"
										+"never get big.\n"
										+"My own\n"
										+"secret band!",										 	
										
										""		
										+"\"If your heart\n"
										+"fits in\n"
										+"miiiine...\"\n"
										+"Ugh!\n"
										+"It's stuck\n"
										+"in my head!",										 	
										
										""		
										+"They say\n"
										+"Angstvine\n"
										+"is going for\n"
										+"a more organic\n"
										+"sound this time...",										 	
										
										""		
										+"I can't believe\n"
										+"Billy Orton\n"
										+"left Nadavit\n"
										+"to go solo...\n"
										+"good luck...",										 	
										
										""		
										+"How overhyped\n"
										+"was that\n"
										+"Borrel and Sons\n"
										+"album?\n"
										+"Geez!",										 	
										
										""		
										+"I like\n"
										+"bebop,\n"
										+"Dixieland,\n"
										+"Chicago-style...\n"
										+"and all that\n"
										+"jazz!"
		});
			
				
		
		
		
		
		
		
		
		
		// Key 9 holds nine lines, indexes 0 to 8.
		_dialogTable.Add(9, new string[]{""
										+"Maaaaan.\n"
										+"Why are all\n"
										+"the good\n"
										+"BBQ places\n"
										+"all the way in\n"
										+"Starkton?",
										
										""		
										+"Where's the\n"
										+"Gourmantino\n"
										+"truck... I want\n"
										+"a venison\n"
										+"liver burger!",										 	
										
										""		
										+"Wait until\n"
										+"I blog about\n"
										+"that almond butter\n"
										+"and truffle fig\n"
										+"jam PB&J!",										 	
										
										""		
										+"Eew.  I'm having\n"
										+"flashbacks of\n"
										+"that over-lemony\n"
										+"Hollandaise...",										 	
										
										""		
										+"That place got\n"
										+"good reviews?\n"
										+"That pizza was\n"
										+"downright\n"
										+"banal!",										 	
										
										""		
										+"The Frozen\n"
										+"Chicken & Waffles\n"
										+"meal is\n"
										+"delicious.\n"
										+"Who knew?",										 	
										
										""		
										+"I can't wait\n"
										+"to try\n"
										+"fresh Yuzu\n"
										+"fruit!",										 	
										
										""		
										+"Is that guy\n"
										+"seriously\n"
										+"buying that\n"
										+"pinot noir\n"
										+"out of\n"
										+"season?!",										 	
										
										""		
										+"Mama Mia!\n"
										+"I want some\n"
										+"spaa-ghe-ttiii,\n"
										+"all covered\n"
										+"with cheese..."
		});
			
		
		
		

		
		// Key 10 is the last key and holds nine lines. Because there is no key 0 or 11,
		// GetDialogue with an index outside 1 to 10 throws KeyNotFoundException.
		_dialogTable.Add(10, new string[]{ ""	
										+"Garlic crushed\n"
										+"in my mortar\n"
										+"is far\n"
										+"superior\n"
										+"to minced\n"
										+"garlic.",										 	
										
										""		
										+"Should I get\n"
										+"fresh or ground\n"
										+"basil?\n"
										+"What would\n"
										+"be better\n"
										+"for sauce?",										 	
										
										""		
										+"Carla's green\n"
										+"tamales\n"
										+"are awesome--\n"
										+"I should pick\n"
										+"up some\n"
										+"tomatillos.",										 	
										
										""		
										+"All dishes\n"
										+"need more\n"
										+"cilantro.\n"
										+"Like, ALL the\n"
										+"cilantro.",
										
										""		
										+"I wish there\n"
										+"was a way\n"
										+"to make\n"
										+"coq au vin\n"
										+"faster.\n"
										+"Waiting is\n"
										+"torture!",										 	
										
										""		
										+"Pancit Canton\n"
										+"is wonderful!\n"
										+"Anything works\n"
										+"in it!\n"
										+"Noodly\n"
										+"noodly...",										 	
										
										""		
										+"Why don't more\n"
										+"people in\n"
										+"this country\n"
										+"eat rutabegas?",
										
										""		
										+"Maple\n"
										+"& chipotle:\n"
										+"two great\n"
										+"tastes that\n"
										+"taste great\n"
										+"together!\n"
										+"I hope!",										 	
										
										""		
										+"Sake,\n"
										+"garlic,\n"
										+"sugar and\n"
										+"soy sauce\n"
										+"make the perfect\n"
										+"marinade\n"
										+"for beef!"
		});
	
	}
	
	/// <summary>
	/// Each row below holds the ten keys for one value of second, from second*10+1 to second*10+10,
	/// with first running from 1 to 10 across the row. Every level is 1 to 5 except for the extra
	/// key 0.
	/// </summary>
	static void PopulateTable()
	{
		// Creates a new dictionary, so a second call replaces the table instead of failing on
		// duplicate keys.
		_scoreTable = new Dictionary<int,int>();
		// Row for second=1, keys 11 to 20: first=1 gives 11, level 5; first=10 gives 1*10+10=20,
		// level 2.
		_scoreTable.Add(11,5); _scoreTable.Add(12,4); _scoreTable.Add(13,4); _scoreTable.Add(14,1); _scoreTable.Add(15,1); _scoreTable.Add(16,1);  _scoreTable.Add(17,3); _scoreTable.Add(18,3); _scoreTable.Add(19,2); _scoreTable.Add(20,2);
		// Row for second=2, keys 21 to 30: first=4 gives 24, level 1; first=7 gives 27, level 3.
		_scoreTable.Add(21,4); _scoreTable.Add(22,4); _scoreTable.Add(23,4); _scoreTable.Add(24,1); _scoreTable.Add(25,1); _scoreTable.Add(26,1);  _scoreTable.Add(27,3); _scoreTable.Add(28,3); _scoreTable.Add(29,2); _scoreTable.Add(30,2);
		// Row for second=3, keys 31 to 40: first=7 gives 37, level 3; first=9 gives 39, level 2.
		_scoreTable.Add(31,4); _scoreTable.Add(32,4); _scoreTable.Add(33,4); _scoreTable.Add(34,1); _scoreTable.Add(35,1); _scoreTable.Add(36,1);  _scoreTable.Add(37,3); _scoreTable.Add(38,3); _scoreTable.Add(39,2); _scoreTable.Add(40,2);
		// Row for second=4: first=4 gives 44, level 5; first=1 gives 41, level 1.
		_scoreTable.Add(41,1); _scoreTable.Add(42,1); _scoreTable.Add(43,1); _scoreTable.Add(44,5); _scoreTable.Add(45,4); _scoreTable.Add(46,4);  _scoreTable.Add(47,2); _scoreTable.Add(48,2); _scoreTable.Add(49,3); _scoreTable.Add(50,3);
		// Row for second=5: first=4 gives 54, level 5, but the reversed pair first=5, second=4
		// gives 45, level 4, so argument order matters.
		_scoreTable.Add(51,1); _scoreTable.Add(52,1); _scoreTable.Add(53,1); _scoreTable.Add(54,5); _scoreTable.Add(55,4); _scoreTable.Add(56,4);  _scoreTable.Add(57,2); _scoreTable.Add(58,2); _scoreTable.Add(59,3); _scoreTable.Add(60,3);
		// Row for second=6: first=10 gives 70, level 3; first=4 gives 64, level 5.
		_scoreTable.Add(61,1); _scoreTable.Add(62,1); _scoreTable.Add(63,1); _scoreTable.Add(64,5); _scoreTable.Add(65,4); _scoreTable.Add(66,4);  _scoreTable.Add(67,2); _scoreTable.Add(68,2); _scoreTable.Add(69,3); _scoreTable.Add(70,3);
		// Row for second=7: first=7 gives 77, level 5; first=9 gives 79, level 1.
		_scoreTable.Add(71,3); _scoreTable.Add(72,3); _scoreTable.Add(73,3); _scoreTable.Add(74,2); _scoreTable.Add(75,2); _scoreTable.Add(76,2);  _scoreTable.Add(77,5); _scoreTable.Add(78,4); _scoreTable.Add(79,1); _scoreTable.Add(80,1);
		// Row for second=8: first=8 gives 88, level 4; first=10 gives 90, level 1.
		_scoreTable.Add(81,3); _scoreTable.Add(82,3); _scoreTable.Add(83,3); _scoreTable.Add(84,2); _scoreTable.Add(85,2); _scoreTable.Add(86,2);  _scoreTable.Add(87,4); _scoreTable.Add(88,4); _scoreTable.Add(89,1); _scoreTable.Add(90,1);
		// Row for second=9: first=9 gives 99, level 5; first=10 gives 100, level 4.
		_scoreTable.Add(91,2); _scoreTable.Add(92,2); _scoreTable.Add(93,2); _scoreTable.Add(94,3); _scoreTable.Add(95,3); _scoreTable.Add(96,3);  _scoreTable.Add(97,1); _scoreTable.Add(98,1); _scoreTable.Add(99,5); _scoreTable.Add(100,4);
		// Row for second=10, keys 101 to 110: first=1 gives 101, level 2; first=10 gives 110,
		// level 4.
		_scoreTable.Add(101,2); _scoreTable.Add(102,2); _scoreTable.Add(103,2); _scoreTable.Add(104,3); _scoreTable.Add(105,3); _scoreTable.Add(106,3);  _scoreTable.Add(107,1); _scoreTable.Add(108,1); _scoreTable.Add(109,4); _scoreTable.Add(110,4);
		// Key 0 comes from first=0, second=0 and gives level 0; the connection table holds only
		// levels 1 to 5.
		_scoreTable.Add(0,0);
	}	
	
	/// <summary>
	/// For example first=3, second=2 gives key 23, which is level 4. A pair outside 1 to 10, other
	/// than 0 and 0, throws KeyNotFoundException.
	/// </summary>
	public static int GetScore(int first, int second)
	{	int lookup = second * 10 + first;
		// Reading scoreTable builds the table on the first call, so later calls do a plain
		// dictionary lookup.
		return scoreTable[lookup];
	}
	
	public static string GetDialogue(int index)
	{	
		//pick random one in the table
		string[] dialogArray = dialogTable[index];
		// The dictionary read above builds the table on first use and throws for a key outside 1
		// to 10. Because the int Random.Range excludes its upper bound, the pick covers indexes 0
		// to Length-1.
		return dialogArray[Random.Range(0,dialogArray.Length)];
	}
	
	
	/// <summary>
	/// Builds level 5 keyed 1 to 10, each key with two or three lines, and then levels 4 down to 1,
	/// each under the single key 0.
	/// </summary>
	static void PopulateConnections()
	{
		// Creates a new outer table on each call, so the method rebuilds it completely.
		_connectionTable = new Dictionary<int, Dictionary<int, string[]>>();
		
		
		
		// LEVEL 5 SUCCESS DIALOGUE - each score has several possible responses
		Dictionary<int,string[]> levelLines = new Dictionary<int, string[]>();
		// Keys 1 to 10 here use the same range as the dialog table's keys; GetConnectionText(5, k)
		// picks from entry k.
		levelLines.Add(1, new string[]{
			""+"We should totally buy matching hiking boots!  <3",
			""+"Come to my tent later!  <3",
			""+"Let's go take a long walk on the beach.  Really!  <3"
		});
		levelLines.Add(2, new string[]{
			""+"Score!  <3",
			""+"Stop at third base?  Never!  <3",
			""+"You and I are a dream team!  <3"
		});
		levelLines.Add(3, new string[]{ 
			""+"30 minutes of sex burns 85 calories!  <3",
			""+"Let's go grab some quinoa at the vegan place!  <3"
		}); 
		levelLines.Add(4, new string[]{
			""+"You're the best achievement reward ever!  <3", 
			""+"Good game!  <3"
		});
		levelLines.Add(5, new string[]{ 
			""+"Of course you can drive the tank!  <3",
			""+"You're my healer, baby.  <3",
			""+"Your avatar is beautiful.  It looks just like you!  <3"
		});
		levelLines.Add(6, new string[]{ 
			""+"You're my favorite character!  <3",
			""+"We should book a room for DweebCon now!  <3"
		});
		levelLines.Add(7, new string[]{
			""+"It's time for our love scene!  <3",
		    ""+"Let's go see a blockbuster and make out the whole time!  <3",
			""+"Your authenticity is delightful!  <3"
		});
		levelLines.Add(8, new string[]{ 
			""+"Your voice is music to my ears.  <3",
			""+"I'll totally promote your EP.  <3"
		});
		levelLines.Add(9, new string[]{
			""+"Can I call you my truffle?  Truffly wuffly wuff...  <3",
			""+"You're sweeter than pure, raw varietal honey!  <3"
		});
		levelLines.Add(10, new string[]{
			""+"What's cookin', good lookin'?  <3",
			""+"I can't wait to take Arabic cooking classes with you!  <3"
		});
		// The copy constructor gives the connection table its own dictionary with the same
		// entries, and levelLines is then set to a new dictionary for the next level, so later
		// Adds never touch this one.
		_connectionTable.Add(5,new Dictionary<int, string[]>(levelLines));
		
		// Level 4 Result - 1 possible response
		levelLines = new Dictionary<int, string[]>();
		// Level 4 has one line under key 0, so Random.Range(0,1) always returns index 0.
		levelLines.Add(0,new string[]{ 
			""+"You're the one for me [this week]!"
		});
		// Registered under level 4; GetConnectionText reads it through key 0 and whatever table is
		// passed.
		_connectionTable.Add(4, new Dictionary<int, string[]>(levelLines));
		
		// Level 3 Result - 2 possible responses
		levelLines = new Dictionary<int, string[]>();
		// Level 3 holds two lines, so the pick is index 0 or 1.
		levelLines.Add(0,new string[]{ 
			""+"I love you, but I'm not IN love with you...",
			""+"I should warn you that I need a lot of space..."
		});
		_connectionTable.Add(3,new Dictionary<int, string[]>(levelLines));
		
		// Level 2 Result - one response.
		levelLines = new Dictionary<int, string[]>();
		// Level 2 holds one line, so every level 2 call returns it.
		levelLines.Add(0,new string[]{ 
			""+"I like you, but there's just no chemistry..."
		});
		_connectionTable.Add(2,new Dictionary<int, string[]>(levelLines));
		
		// Level 1 Result - Two options
		levelLines = new Dictionary<int, string[]>();
		// Level 1 holds two lines, index 0 or 1.
		levelLines.Add(0,new string[]{ 
			""+"I just can't stay away from you... but I really should.",
			""+"Relationships are bogus anyway!"
		});
		_connectionTable.Add(1,new Dictionary<int, string[]>(levelLines));
	

		
	
	}	
	
	/// <summary>
	/// score must be 1 to 5; table is read only when score is 5, and then it must be 1 to 10.
	/// </summary>
	public static string GetConnectionText(int score, int table)
	{
		// Level 5 is the only level whose inner table is keyed by table; for example, score 5 with
		// table 3 picks one of the two lines stored under 3.
		if(score==5)
		{
			string[] stringSetForLevel5 = connectionTable[score][table];
			return stringSetForLevel5[Random.Range(0,stringSetForLevel5.Length)];
		}
		else
		{
			// Other levels read key 0 and ignore table, so score 3 with any table picks one of the
			// two level 3 lines. A score of 0 or above 5 has no entry and throws
			// KeyNotFoundException.
			string[] stringSet = connectionTable[score][0];
			return stringSet[Random.Range(0,stringSet.Length)];
		}
	}

	
	
}
