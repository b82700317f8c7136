/*
 * When called with any nonzero value, emits particles and plays the shoot clip once.
 */
using System;
using UnityEngine;

[System.Serializable]
public class trigger_playsound : MonoBehaviour
{
	public AudioClip shoot;

	public void  oneshot_onoff (float onoff ){
		if(onoff != 0){
		particleEmitter.Emit();
		audio.PlayOneShot(shoot);
		}

	}

	public void  Main (){}
	
}
