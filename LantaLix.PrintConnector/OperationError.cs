/*
 * Error entry holding an enum code, format arguments and an optional field name. The first
 * constructor leaves the field name null, and properties are set only by the constructors.
 */
using System;

namespace LantaLix.PrintConnector
{
	public class OperationError
	{
		public OperationError( Enum errorTC, params object[] parameters )
		{
			ErrorTC = errorTC;
			Params = parameters;
		}

		public OperationError( String fieldName, Enum errorTC, params object[] parameters )
		{
			FieldName = fieldName;
			ErrorTC = errorTC;
			Params = parameters;
		}

		public String FieldName { get; private set; }
		public Enum ErrorTC { get; private set; }
		public Object[] Params { get; private set; }
	}
}
