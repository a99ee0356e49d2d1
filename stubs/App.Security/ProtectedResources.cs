// Stand-in for the app's hidden string table, which is not part of this source. It holds no
// strings: each call throws, naming the id asked for, so what needs one stops there.
using System.Collections.Generic;

namespace App.Security
{
    static class ProtectedResources
    {
        public static string LoadResourceString(int id)
        {
            throw new KeyNotFoundException("hidden string " + id + " is not in this build (ProtectedResources is a stand-in without the string table)");
        }
    }
}
