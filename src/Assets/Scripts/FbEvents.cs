/*
 * Static event hub: code anywhere calls one of these static methods, which raises the matching
 * static event with the given argument. Raising with no subscribers does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class FbEvents:MonoBehaviour {
	public delegate void LoginComplete();
	public delegate void ShareSuccess();
	public delegate void PageIsLiked(bool isLiked);
	public delegate void FriendsLoaded(List<FbUser> friends);
	public delegate void UserInfoLoaded(FbUser user);
	public delegate void InviteComplete(bool success);
	public delegate void ErrorMessage(string message);
	
	/// <summary>
	/// Static events hold references to their handlers until they unsubscribe, so a subscriber that
	/// is destroyed without unsubscribing is still called.
	/// </summary>
	public static event LoginComplete onLoginComplete;
	public static event ShareSuccess onShareSuccess;
	public static event PageIsLiked onPageIsLiked;
	public static event FriendsLoaded onFriendsLoaded;
	public static event UserInfoLoaded onUserInfoLoaded;
	public static event InviteComplete onInviteComplete;
	public static event ErrorMessage onErrorMessage;
	
	public static void loginComplete() {
		// An event with no subscribers is null, and invoking it would throw
		// NullReferenceException; the same check guards every method below.
		if(onLoginComplete!=null) onLoginComplete();	
	}
	
	public static void shareSuccess() {
		if(onShareSuccess!=null) onShareSuccess();	
	}
	
	public static void pageIsLiked(bool isLiked){
		if(onPageIsLiked!=null) onPageIsLiked(isLiked);
	}
	
	public static void friendsLoaded(List<FbUser> friends) {
		if(onFriendsLoaded!=null) onFriendsLoaded(friends);	
	}
	
	public static void userInfoLoaded(FbUser user) {
		if(onUserInfoLoaded!=null) onUserInfoLoaded(user);	
	}
	
	public static void inviteComplete(bool success){
		if(onInviteComplete!=null) onInviteComplete(success);
	}
	
	public static void errorMessage(string message) {
		if(onErrorMessage!=null) onErrorMessage(message);
	}
}
