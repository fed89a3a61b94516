/*
 * Extension methods that append OperationError entries to a validation error list. Each entry is
 * built from an optional field name, an enum error code and format arguments. The conditional
 * helpers add it only when a test holds: a flag, an empty collection, or a null or empty string.
 * Variants without a field name pass null in its place. Most return the same list so calls can
 * chain; the AddIf overload without a field name and both AddIfNullOrEmpty overloads return void.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LantaLix.PrintConnector
{
	public static class CommandErrorListExtenstion
	{
		#region public static List<OperationError> Add(this List<OperationError> errorList, String fieldName, Enum translationId, params object[] parameters)

		/// <summary>
		/// Appends to the given list and returns that same list, so another helper call can follow
		/// on the result.
		/// </summary>
		public static List<OperationError> Add( this List<OperationError> errorList, String fieldName, Enum translationId, params object[] parameters )
		{
			errorList.Add( new OperationError( fieldName, translationId, parameters ) );
			return errorList;
		}

		public static List<OperationError> Add( this List<OperationError> errorList, Enum translationId, params object[] parameters )
		{
			return errorList.Add( null, translationId, parameters );
		}

		/// <summary>
		/// Same as the Add overload without a field name just above.
		/// </summary>
		public static List<OperationError> AddError( this List<OperationError> errorList, Enum translationId, params object[] parameters )
		{
			return errorList.Add( null, translationId, parameters );
		}

		#endregion

		#region public static void AddIf(this List<OperationError> errorList, bool condition, Enum translationId, params object[] parameters)

		public static void AddIf( this List<OperationError> errorList, bool condition, Enum translationId, params object[] parameters )
		{
			errorList.AddIf( condition, null, translationId, parameters );
		}

		#endregion

		#region public static List<OperationError> AddIf(this List<OperationError> errorList, bool condition, String fieldName, Enum translationId, params object[] parameters)

		public static List<OperationError> AddIf( this List<OperationError> errorList, bool condition, String fieldName, Enum translationId, params object[] parameters )
		{
			// When the condition is false nothing is added, but the caller has already evaluated
			// every argument.
			if( condition )
				errorList.Add( fieldName, translationId, parameters );

			return errorList;
		}
        
		#endregion

		#region public static List<OperationError> AddIfListIsEmpty(this List<OperationError> errorList, ICollection collection, Enum translationId, params object[] parameters)

		public static List<OperationError> AddIfListIsEmpty( this List<OperationError> errorList, ICollection collection, Enum translationId, params object[] parameters )
		{
			errorList.AddIfListIsEmpty( collection, null, translationId, parameters );
			return errorList;
		}

		#endregion

		#region public static List<OperationError> AddIfListIsEmpty(this List<OperationError> errorList, ICollection collection, String fieldName, Enum translationId, params object[] parameters)

		public static List<OperationError> AddIfListIsEmpty( this List<OperationError> errorList, ICollection collection, String fieldName, Enum translationId, params object[] parameters )
		{
			// Only the count is checked: an empty array adds one error, a one-item list adds none,
			// and a null collection throws NullReferenceException here.
			if( collection.Count == 0 )
				errorList.Add( fieldName, translationId, parameters );

			return errorList;
		}

		#endregion

		#region public static void AddIfNullOrEmpty(this List<OperationError> errorList, string data, Enum translationId, params object[] parameters)

		public static void AddIfNullOrEmpty( this List<OperationError> errorList, string data, Enum translationId, params object[] parameters )
		{
			// Whitespace-only text such as " " counts as present, because IsNullOrEmpty does not
			// trim.
			errorList.AddIf( string.IsNullOrEmpty( data ), null, translationId, parameters );
		}

		#endregion

		#region public static void AddIfNullOrEmpty(this List<OperationError> errorList, string data, string fieldName, Enum translationId, params object[] parameters)

		public static void AddIfNullOrEmpty( this List<OperationError> errorList, string data, string fieldName, Enum translationId, params object[] parameters )
		{
			errorList.AddIf( string.IsNullOrEmpty( data ), fieldName, translationId, parameters );
		}

		#endregion
	}
}
