/*
 * Enumerations for iOS native results and options: dialog answers, purchase states, StoreKit
 * transaction error codes, date-picker modes and gallery image formats. Their explicit numbers fix
 * each member's integer value.
 */
using UnityEngine;



public enum IOSDialogResult {
    YES  = 0,
    NO   = 1,
	RATED   = 2,
	REMIND  = 3,
	DECLINED  = 4
}


public enum InAppPurchaseState {
	Purchased  = 0,
	Failed     = 1,
	Deferred   = 2,
	Restored   = 3
}


public enum IOSTransactionErrorCode {
	SKErrorUnknown				= 0,
	SKErrorClientInvalid		= 1,
	SKErrorPaymentCancelled		= 2,
	SKErrorPaymentInvalid		= 3,
	SKErrorPaymentNotAllowed	= 4,
	SKErrorStoreProductNotAvailable	= 5
}


public enum IOSDateTimePickerMode {
	Time	 = 1,
	Date 	 = 2,
	DateAndTime = 3,
	CountdownTimer = 4
}


public enum IOSGalleryLoadImageFormat {
	PNG  = 0,
	JPEG = 1,
}
