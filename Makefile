# Builds the program, its stand-ins and the tests into build/, and runs the tests.
BUILD := build
XUNIT := $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

.PHONY: all test clean
all: $(BUILD)/libGdmBinLib.so $(BUILD)/libkernel32.so
	dotnet build tests/GDM_Modeller.Tests -nologo -v q
	dotnet build stubs/ESRIGridTestTool -nologo -v q

$(BUILD)/libGdmBinLib.so: $(wildcard stubs/GdmBinLib/*.cpp stubs/GdmBinLib/*.h)
	mkdir -p $(BUILD)
	g++ -O2 -shared -fPIC -o $@ stubs/GdmBinLib/*.cpp

$(BUILD)/libkernel32.so: stubs/kernel32/kernel32.c
	mkdir -p $(BUILD)
	gcc -O2 -shared -fPIC -o $@ $< -ldl

test: all
	MONO_IOMAP=all xvfb-run -a mono $(XUNIT) $(BUILD)/GDM_Modeller.Tests.dll -noshadow

clean:
	rm -rf $(BUILD) src/obj stubs/*/obj tests/*/obj
