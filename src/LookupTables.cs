/*
 * Holds three static Hashtable fields shared across the program; each starts null until assigned.
 */
using System.Collections;

internal class LookupTables
{
	internal static Hashtable NameTable;
	internal static Hashtable TypeTable;
	internal static Hashtable ValueTable;
}
