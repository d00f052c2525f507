Placeholder for the Windows-only Firebird 4.0 x64 client file "fb40x64\include\firebird\Interface.h" (named in the list of required program files); not usable on this system.
