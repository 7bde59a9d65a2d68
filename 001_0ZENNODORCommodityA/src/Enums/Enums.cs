/*
 * Integer codes for filters, the active form, record kinds, statuses and notification choices.
 * Type and status enums start at 1, while filter and form enums start at 0.
 */
using System;

namespace Enums
{
	public enum FilterType {NoFilter = 0, String = 1, DateTime = 2, NavBar = 3};
	public enum DateFilterType {Even = 0, Earlier = 1, EarlierEven = 2, Latter = 3, LatterEven = 4};

	public enum ActiveForm : int {Contacts = 0, Addresses = 1, Phones = 2, Inet = 3, Notes = 4, Appointments = 5, Formula = 6};
	public enum ContactStatus : int	{Regular=1, StatusesCount = 2};
	public enum NoteStatus : int {Regular = 1, Important = 2, ToBeDeleted = 3, StatusesCount = 4};
	public enum FormulaStatus : int	{Valid=1};
	public enum AddressType : int {Home = 1, International = 2, Work = 3};
	/// <summary>
	/// StatusesCount is one past the last real status, e.g. statuses 1 to 4 give StatusesCount = 5.
	/// The same holds for ContactStatus, NoteStatus, PhoneStatus and InetStatus.
	/// </summary>
	public enum AddressStatus : int	{Valid = 1, NotSure = 2, Old = 3, Invalid = 4,
		StatusesCount = 5};
	public enum PhoneType : int {Home = 1, Mobile = 2, Work = 3};
	public enum PhoneStatus : int	{Valid=1, NotSure = 2, Old = 3, Invalid = 4,
									 StatusesCount = 5};
	public enum InetType : int {EMail = 1, Web = 2};
	public enum InetStatus : int {Valid=1, NotSure=2, Old=3, Invalid = 4,
									 StatusesCount = 5};
	/// <summary>
	/// Each value equals the number in its name, and 3 and 4 have no member.
	/// </summary>
	public enum Notify : int {DoNot = 0, One = 1, Two = 2, 
		 Five = 5, Ten = 10};

	public enum NodeType {Regular=1, Extended=2};

}
