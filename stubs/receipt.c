/* Stand-in for the iOS receipt plugin behind receiptBinder (DllImport "__Internal"): an app
   store, not rebuilt. It answers no receipt, an empty string, as an unpaid store does. The string
   is malloc'd because .NET frees a returned string. */
#include <stdlib.h>
#include <string.h>

char *get_receiptID(void)
{
	return strdup("");
}
