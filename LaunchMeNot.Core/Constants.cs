/*
 * Declares an empty public Constants class that holds no members.
 */
using System.Security.Cryptography;
using Lime49;

namespace LaunchMeNot.Core
{
    public class Constants {}
}
