/*
 * Wraps the payment side; here exitGame only calls Application.Quit.
 */
using UnityEngine;

public class PaymentSdk {
	public void exitGame(){
		Application.Quit();
	}
}
