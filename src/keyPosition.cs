/*
 * Lays out num points evenly on a circle of radius length, then shuffles their order; a repeat
 * call with the same num only reshuffles.
 */
using UnityEngine;
using System.Collections.Generic;

public class keyPosition{

	private int vnum;
	public List<Vector2> position = new List<Vector2>();
	public void InitPosition(int num,float length)
	{

		if (vnum == num) {

		
			suiji();

			return;
		}
		
				
		vnum = num;

		if (position.Count != 0) {

			position.Clear();
		}
		




		float changedegree = 0;
		
		float deg = 2 * Mathf.PI / num;
		
		// Even counts rotate by -π/2, so for num 4 the points go left, top, right, bottom; odd
		// counts start at the top.
		if (num % 2 == 0) {
			changedegree = -Mathf.PI / 2;	
		}
		
		
		Vector2 tmp = Vector2.zero;
		
		float x;
		float y;

		
		for (int i = 0; i < num; i++) {
			
			float d=changedegree+deg*i;
			
			x=Mathf.Sin(d)*length;
			
			
			y=Mathf.Cos(d)*length;
			
			tmp.x=x;
			
			tmp.y=y;
			
			position.Add(tmp);
			
		}
		

		suiji ();

		

	}

	
	/// <summary>
	/// Moves a random pick from the unmoved front part to the end, vnum times, leaving the points
	/// in random order.
	/// </summary>
	public void suiji()
	{
		int n=vnum;
		
		while(n>0){
			
			
			int p=Random.Range(0,n);
			
			Vector2 v2 = position[p];
			
			position.RemoveAt(p);
			
			position.Add(v2);
			
			
			
			n--;
			
			
			
		}
		
		
		
	}


}
