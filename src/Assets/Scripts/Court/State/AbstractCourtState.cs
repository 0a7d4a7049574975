/*
 * Shared base for court states, adding nothing beyond State<Court>.
 */
using UnityEngine;

public class AbstractCourtState :State<Court> {
	
	
	public AbstractCourtState ():base(){
	}
}
