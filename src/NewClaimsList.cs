/*
 * A named list type for ClaimView items that adds no members of its own.
 */
using System.Collections.Generic;

namespace InternetOrder
{
    public class NewClaimsList : List<ClaimView>
    {
    }
}
