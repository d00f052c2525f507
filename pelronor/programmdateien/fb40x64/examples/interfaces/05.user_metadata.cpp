Placeholder for the Windows-only Firebird 4.0 x64 client file "fb40x64\examples\interfaces\05.user_metadata.cpp" (named in the list of required program files); not usable on this system.
