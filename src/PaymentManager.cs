/*
 * Exposes one PaymentSdk through the static instance that Awake sets.
 */
using UnityEngine;

public class PaymentManager : MonoBehaviour {
	public static PaymentManager instance;
	
	public PaymentSdk paymentSdk = new PaymentSdk();
	
	void Awake(){
		instance = this;
	}
}
