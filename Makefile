export LD_LIBRARY_PATH := $(CURDIR)/stubs$(if $(LD_LIBRARY_PATH),:$(LD_LIBRARY_PATH))

stubs/libole32.so: stubs/ole32.c
	cc -shared -fPIC -o $@ $<

test: stubs/libole32.so
	dotnet test tests

example: stubs/libole32.so
	dotnet build example --nologo -v q
	mono example/bin/Debug/net48/Example.exe $(BUTTONS)

.PHONY: test example
