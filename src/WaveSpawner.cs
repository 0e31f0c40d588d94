/*
 * Spawns enemies in a chain of nine waves, two prefab instances per wave, each at the position of
 * a named scene object. Every frame, Update checks a PlayerPrefs integer key and a public arm flag
 * for each wave, and a wave runs only when its key reads 1 and its flag is true. The wave method
 * disarms itself, resets its key to 0, spawns its pair and arms the following wave. Start arms
 * wave one, and wave nine arms wave one again, so the sequence loops.
 */
using System;
using UnityEngine;

		[Serializable]
		public class WaveSpawner : MonoBehaviour
		{
			/// <summary>
			/// These prefabs are set in the Inspector. Waves one to six spawn them in order, two
			/// per wave, and waves seven, eight and nine reuse enemy1–2, enemy3–4 and enemy7–8.
			/// </summary>
			public GameObject enemy1;
			public GameObject enemy2;
			public GameObject enemy3;
			public GameObject enemy4;
			public GameObject enemy5;
			public GameObject enemy6;
			public GameObject enemy7;
			public GameObject enemy8;
			public GameObject enemy9;
			public GameObject enemy10;
			public GameObject enemy11;
			public GameObject enemy12;
			/// <summary>
			/// Wave N stores its pair in slots 2N−1 and 2N, except wave nine, which overwrites
			/// slots 15 and 16 from wave eight.
			/// </summary>
			private GameObject enemyIns1;
			private GameObject enemyIns2;
			private GameObject enemyIns3;
			private GameObject enemyIns4;
			private GameObject enemyIns5;
			private GameObject enemyIns6;
			private GameObject enemyIns7;
			private GameObject enemyIns8;
			private GameObject enemyIns9;
			private GameObject enemyIns10;
			private GameObject enemyIns11;
			private GameObject enemyIns12;
			private GameObject enemyIns13;
			private GameObject enemyIns14;
			private GameObject enemyIns15;
			private GameObject enemyIns16;
			private GameObject enemyIns17;
			private GameObject enemyIns18;
			private GameObject enemyIns19;
			private GameObject enemyIns20;
			private GameObject enemyIns21;
			private GameObject enemyIns22;
			private GameObject enemyIns23;
			private GameObject enemyIns24;
			private GameObject enemyIns25;
			private GameObject enemyIns26;
			private GameObject enemyIns27;
			private GameObject enemyIns28;
			private GameObject enemyIns29;
			private GameObject enemyIns30;
			private GameObject enemyIns31;
			private GameObject enemyIns32;
			private GameObject enemyIns33;
			private GameObject enemyIns34;
			private GameObject enemyIns35;
			private GameObject enemyIns36;
			private GameObject enemyIns37;
			private GameObject enemyIns38;
			private GameObject enemyIns39;
			/// <summary>
			/// These are arm flags: each wave method clears its own flag and sets the next one, so
			/// a key only has an effect for a wave whose flag is true.
			/// </summary>
			public bool wave_oneb;
			public bool wave_twob;
			public bool wave_threeb;
			public bool wave_fourb;
			public bool wave_fiveb;
			public bool wave_sixb;
			public bool wave_sevenb;
			public bool wave_eightb;
			public bool wave_nineb;

			/// <summary>
			/// Start arms wave one and leaves the other flags at whatever values were serialized,
			/// so a flag ticked in the Inspector is also armed from the first frame.
			/// </summary>
			public virtual void Start()
			{
				wave_oneb = true;
			}

			public virtual void Update()
			{
				// These checks run every frame, so each wave method must clear its own bool and
				// key, or it would fire again on the next frame.
				// Each key must match exactly the string its wave method clears and whatever else
				// sets it to 1.
				if (PlayerPrefs.GetInt("Wave_onet") == 1 && wave_oneb)
					Invoke("TopEnemyInvoke1", 0f);
				if (PlayerPrefs.GetInt("wave_twot") == 1 && wave_twob)
					Invoke("TopEnemyInvoke2", 0f);
				if (PlayerPrefs.GetInt("wave_threet") == 1 && wave_threeb)
					Invoke("TopEnemyInvoke3", 0f);
				if (PlayerPrefs.GetInt("wave_fourt") == 1 && wave_fourb)
					Invoke("TopEnemyInvoke4", 0f);
				if (PlayerPrefs.GetInt("wave_fivet") == 1 && wave_fiveb)
					Invoke("TopEnemyInvoke5", 0f);
				if (PlayerPrefs.GetInt("wave_sixt") == 1 && wave_sixb)
					Invoke("TopEnemyInvoke6", 0f);
				if (PlayerPrefs.GetInt("wave_sevent") == 1 && wave_sevenb)
					Invoke("TopEnemyInvoke7", 0f);
				if (PlayerPrefs.GetInt("wave_eightt") == 1 && wave_eightb)
					Invoke("TopEnemyInvoke8", 0f);
				// The key for wave nine is "wave_nine", the same string TopEnemyInvoke9 resets.
				if (PlayerPrefs.GetInt("wave_nine") == 1 && wave_nineb)
					Invoke("TopEnemyInvoke9", 0f);
			}

			/// <summary>
			/// Clears its flag and key before spawning. GameObject.Find returns null for a missing
			/// marker name, and the .transform access then throws, which leaves this wave disarmed
			/// and the next one not yet armed.
			/// </summary>
			public virtual void TopEnemyInvoke1()
			{
				wave_oneb = false;
				PlayerPrefs.SetInt("Wave_onet", 0);
				enemyIns1 = Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt1").transform.position, Quaternion.identity) as GameObject;
				enemyIns2 = Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt2").transform.position, Quaternion.identity) as GameObject;
				wave_twob = true;
			}

			public virtual void TopEnemyInvoke2()
			{
				wave_twob = false;
				PlayerPrefs.SetInt("wave_twot", 0);
				enemyIns3 = Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt3").transform.position, Quaternion.identity) as GameObject;
				enemyIns4 = Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt4").transform.position, Quaternion.identity) as GameObject;
				wave_threeb = true;
			}

			/// <summary>
			/// Resets wave_threet only after both spawns, so if a Find here throws, the key stays 1
			/// while wave_threeb is already false.
			/// </summary>
			public virtual void TopEnemyInvoke3()
			{
				wave_threeb = false;
				enemyIns5 = Instantiate(enemy5, GameObject.Find("Enemy_Origin_pt5").transform.position, Quaternion.identity) as GameObject;
				enemyIns6 = Instantiate(enemy6, GameObject.Find("Enemy_Origin_pt6").transform.position, Quaternion.identity) as GameObject;
				PlayerPrefs.SetInt("wave_threet", 0);
				wave_fourb = true;
			}

			public virtual void TopEnemyInvoke4()
			{
				wave_fourb = false;
				PlayerPrefs.SetInt("wave_fourt", 0);
				enemyIns7 = Instantiate(enemy7, GameObject.Find("Enemy_Origin_pt7").transform.position, Quaternion.identity) as GameObject;
				enemyIns8 = Instantiate(enemy8, GameObject.Find("Enemy_Origin_pt8").transform.position, Quaternion.identity) as GameObject;
				wave_fiveb = true;
			}

			public virtual void TopEnemyInvoke5()
			{
				wave_fiveb = false;
				PlayerPrefs.SetInt("wave_fivet", 0);
				enemyIns9 = Instantiate(enemy9, GameObject.Find("Enemy_Origin_pt9").transform.position, Quaternion.identity) as GameObject;
				enemyIns10 = Instantiate(enemy10, GameObject.Find("Enemy_Origin_pt10").transform.position, Quaternion.identity) as GameObject;
				wave_sixb = true;
			}

			public virtual void TopEnemyInvoke6()
			{
				wave_sixb = false;
				PlayerPrefs.SetInt("wave_sixt", 0);
				enemyIns11 = Instantiate(enemy11, GameObject.Find("Enemy_Origin_pt11").transform.position, Quaternion.identity) as GameObject;
				enemyIns12 = Instantiate(enemy12, GameObject.Find("Enemy_Origin_pt12").transform.position, Quaternion.identity) as GameObject;
				wave_sevenb = true;
			}

			/// <summary>
			/// Spawn markers keep counting (13 and 14) while prefabs restart from enemy1, so later
			/// waves reuse earlier enemy types at new places.
			/// </summary>
			public virtual void TopEnemyInvoke7()
			{
				wave_sevenb = false;
				PlayerPrefs.SetInt("wave_sevent", 0);
				enemyIns13 = Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt13").transform.position, Quaternion.identity) as GameObject;
				enemyIns14 = Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt14").transform.position, Quaternion.identity) as GameObject;
				wave_eightb = true;
			}

			public virtual void TopEnemyInvoke8()
			{
				wave_eightb = false;
				PlayerPrefs.SetInt("wave_eightt", 0);
				enemyIns15 = Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt15").transform.position, Quaternion.identity) as GameObject;
				enemyIns16 = Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt16").transform.position, Quaternion.identity) as GameObject;
				wave_nineb = true;
			}

			/// <summary>
			/// Uses marker points 17 and 18. Arming wave one afterwards means the whole cycle
			/// repeats once Wave_onet is 1 again, spawning fresh copies at points 1 and 2.
			/// </summary>
			public virtual void TopEnemyInvoke9()
			{
				wave_nineb = false;
				PlayerPrefs.SetInt("wave_nine", 0);
				enemyIns15 = Instantiate(enemy7, GameObject.Find("Enemy_Origin_pt17").transform.position, Quaternion.identity) as GameObject;
				enemyIns16 = Instantiate(enemy8, GameObject.Find("Enemy_Origin_pt18").transform.position, Quaternion.identity) as GameObject;
				wave_oneb = true;
			}
		}
