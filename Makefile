XBUILD = xbuild /nologo /verbosity:quiet
STUBS = stubs/libkernel32.so stubs/libwinmm.so
# Mono's config maps kernel32.dll to its runtime, so the device stand-in is preloaded.
STUB_ENV = LD_PRELOAD=$(CURDIR)/stubs/libkernel32.so LD_LIBRARY_PATH=$(CURDIR)/stubs

.PHONY: build test run

build: $(STUBS)
	$(XBUILD) tests/Evritra.Tests/Evritra.Tests.csproj

stubs/lib%.so: stubs/%.c
	gcc -shared -fPIC -Wall -o $@ $<

# HOME points at a fresh folder, so Mono's emulated registry starts empty.
test: build
	home=$$(mktemp -d) && xvfb-run -a env HOME=$$home $(STUB_ENV) \
		nunit-console -nologo -noshadow -noresult tests/Evritra.Tests/bin/Evritra.Tests.dll

run: $(STUBS)
	$(XBUILD) src/Evritra/Evritra.csproj
	$(STUB_ENV) mono src/Evritra/bin/Evritra.exe
