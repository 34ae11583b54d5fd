/*
 * Makes its GameObject wander. MonkeyWrap halves the object's scale, then each frame cycles
 * through three states. It idles for a random 1 to 3 seconds, then picks a random navmesh
 * destination, then plays "run" until the agent arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Monkey : MonoBehaviour {

	MonkeyWrap monkey;
	
	IList<MonkeyWrap> monkeyList = new List<MonkeyWrap>();
	
	// Use this for initialization
	void Start () {
		monkey = new MonkeyWrap(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		monkey.Tick(Time.deltaTime);
	}
	
	internal class MonkeyWrap
	{
		enum EState
		{
			FIND_NEXT_TARGET,
			MOVE_TO_TARGET,
			IDLE
		}
		Transform ts;
		Animation anim;
		NavMeshAgent agent;
		
		float idleTime;
		
		EState curState;
		
		public MonkeyWrap(GameObject obj)
		{
			ts=obj.transform;
			ts.localScale = Vector3.one * 0.5f;
			anim=obj.GetComponent<Animation>();
			agent=obj.GetComponent<NavMeshAgent>();
			
			playAnim("idle");
			idleTime = getIdleRandomTime();
			
			curState = EState.IDLE;
		}
		public void playAnim(string name)
		{
			anim.Stop();
			anim.Play(name);
		}
		
		public void Tick(float deltaTime)
		{
			if(curState == EState.IDLE)
			{
				idleTime -= deltaTime;
				if(idleTime <= 0)
				{	
					curState = EState.FIND_NEXT_TARGET;
				}
			}
			else if(curState == EState.FIND_NEXT_TARGET)
			{
				if(findNextTarget())
				{
					playAnim("run");
					curState = EState.MOVE_TO_TARGET;
				}
			}
			else if(curState == EState.MOVE_TO_TARGET)
			{
				// Arrival means no path is pending, the status is complete and the agent no longer
				// has a path.
				if(!agent.pathPending && agent.pathStatus == NavMeshPathStatus.PathComplete && !agent.hasPath)
				{
					idleTime = getIdleRandomTime();
					playAnim("idle");
					curState = EState.IDLE;
				}
			}
		}
		float getIdleRandomTime()
		{
			return Random.Range(1f,3f);
		}
		
		/// <summary>
		/// Picks a point in a 100 by 100 square centred on the origin and casts down from height
		/// 100, so RX=0.25 and RY=-0.5 cast from (25,100,-50). If nothing is hit or the destination
		/// is refused, it returns false and the state retries next frame.
		/// </summary>
		bool findNextTarget()
		{
			Vector2 pos = new Vector3(0,0);
			Vector2 size = new Vector2(100,100);
			
			float RX = Random.Range(-0.5f,0.5f);
			float RY = Random.Range(-0.5f,0.5f);
			
			Vector2 rdmpos = new Vector2(pos.x + size.x * RX,pos.y + size.y * RY);
			
			RaycastHit hit;
			
		    bool CursorHit = Physics.Raycast(new Vector3(rdmpos.x,100,rdmpos.y), Vector3.down,out hit);
			if(!CursorHit) 
			{
				return false;
			}
			bool set = agent.SetDestination(hit.point);
			if(!set)
			{
				return false;
			}
			return true;
		}
	}
}
